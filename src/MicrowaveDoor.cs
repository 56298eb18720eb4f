/*
 * A press on the door toggles it open or closed. It swaps the two visuals, plays a sound, and sets
 * the box collider to the configured open or closed offset and size. PushDoor also turns the
 * gravityList objects on when opening and off when closing. DoOpen and DoClose called on their
 * own, as MicroWave does after cooking, leave those objects untouched.
 */
using UnityEngine;
using System.Collections.Generic;

public class MicrowaveDoor : BaneungMulchae {

	public Transform OnTrs;
	public Transform OffTrs;
	public bool isOpen;

	public Vector2 closedOffset;
	public Vector2 closedScale;
	public Vector2 openedOffset;
	public Vector2 openedScale;

	public List<Transform> gravityList;

	public override void ActionDown (Vector3 mousePosition)
	{
		base.ActionDown (mousePosition);
		PushDoor();
	}

	/// <summary>
	/// Branches on isOpen, so each press flips the state.
	/// </summary>
	public void PushDoor()
	{
		if(isOpen)
		{
			DoClose();
			if(gravityList.Count > 0)
			{
				for(int i = 0; i < gravityList.Count ; i++)
				{
					gravityList[i].gameObject.SetActive(false);
				}
			}
		}else{
			DoOpen();
			if(gravityList.Count > 0)
			{
				for(int i = 0; i < gravityList.Count ; i++)
				{
					gravityList[i].gameObject.SetActive(true);
				}
			}
		}
	}

	public void DoClose()
	{
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.MicrowaveClose);
		OnTrs.gameObject.SetActive(false);
		OffTrs.gameObject.SetActive(true);
		isOpen = false;
		// Requires a BoxCollider2D on the same object; the closed and opened values replace its
		// offset and size.
		GetComponent<BoxCollider2D>().offset = closedOffset;
		GetComponent<BoxCollider2D>().size = closedScale;
	}

	public  void DoOpen()
	{
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.MicrowaveOpen);
		OnTrs.gameObject.SetActive(true);
		OffTrs.gameObject.SetActive(false);
		isOpen = true;
		GetComponent<BoxCollider2D>().offset = openedOffset;
		GetComponent<BoxCollider2D>().size = openedScale;
	}
}
