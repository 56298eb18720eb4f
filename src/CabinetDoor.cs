/*
 * Each press toggles a cabinet door. A press plays the open or close sound and swaps which of
 * OnTrs and OffTrs is shown. It also switches the BoxCollider2D to the matching offset and size,
 * and shows every object in gravityList while the door is open and hides them while it is closed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CabinetDoor : BaneungMulchae
{
	public Transform OnTrs;
	public Transform OffTrs;

	/// <summary>
	/// Starts false, so the first press always runs the opening branch, whatever the scene's
	/// initial active states are.
	/// </summary>
	bool isOpen = false;
	public Vector2 closedOffset;
	public Vector2 closedScale;
	public Vector2 openedOffset;
	public Vector2 openedScale;

	public List<Transform> gravityList;

	public override void ActionDown (Vector3 mousePosition)
	{
		base.ActionDown (mousePosition);
		if(isOpen) {
			JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.DoorClose);
			OnTrs.gameObject.SetActive(false);
			OffTrs.gameObject.SetActive(true);
			isOpen = false;
			GetComponent<BoxCollider2D>().offset = closedOffset;
			GetComponent<BoxCollider2D>().size = closedScale;
			if(gravityList.Count > 0) {
				for (int i=0; i<gravityList.Count; i++){
					gravityList[i].gameObject.SetActive(false);
				}
			}
		} else {
			JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.DoorOpen);
			OnTrs.gameObject.SetActive(true);
			OffTrs.gameObject.SetActive(false);
			isOpen = true;
			GetComponent<BoxCollider2D>().offset = openedOffset;
			GetComponent<BoxCollider2D>().size = openedScale;
			if(gravityList.Count > 0) {
				for (int i=0; i<gravityList.Count; i++){
					gravityList[i].gameObject.SetActive(true);
				}
			}
		}
	}
}
