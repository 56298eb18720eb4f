/*
 * A door that toggles on each press. It plays the Open or Close clip, moves its BoxCollider2D,
 * plays the door sound and shows or hides every gravityList object. After the clip's length, it
 * hides or shows the first button of the current level's SceneData.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OpenDoor : BaneungMulchae {

	public Animation anim;
	bool isOpen = false;

	public List<Transform> gravityList;

	public override void ActionDown (Vector3 mousePosition)
	{
		base.ActionDown (mousePosition);
		if(isOpen)
		{
			anim.Play("Close");
			isOpen = false;

			// Closing sets both offset and size, while opening changes only the offset, so the
			// size set here remains while open.
			transform.GetComponent<BoxCollider2D>().offset = new Vector2(-1.7f,0);
			transform.GetComponent<BoxCollider2D>().size = new Vector2(3.37f,5.78f);

			JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.DoorClose);
			StartCoroutine(SceneButtonAbleCo());

			if(gravityList.Count > 0)
			{
				for(int i = 0 ; i < gravityList.Count; i++)
				{
					gravityList[i].gameObject.SetActive(false);
				}
			}
		}
		else
		{
			anim.Play("Open");
			isOpen = true;
			transform.GetComponent<BoxCollider2D>().offset = new Vector2(1.58f,0);

			JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.DoorOpen);
			StartCoroutine(SceneButtonDisableCo());

			if(gravityList.Count > 0)
			{
				for(int i = 0 ; i < gravityList.Count; i++)
				{
					gravityList[i].gameObject.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Waiting for the clip's length applies the button change once the animation ends. Opening
	/// hides the button and closing shows it again; either one can still fire after a quick second
	/// press.
	/// </summary>
	IEnumerator SceneButtonDisableCo()
	{
		yield return new WaitForSeconds(anim.GetClip("Open").length);
		JungangJojulja._Instance.sceneJojulja.GetCurLevelTransform().GetComponent<SceneData>().buttonLst[0].gameObject.SetActive(false);
		yield return null;
	}

	IEnumerator SceneButtonAbleCo()
	{
		yield return new WaitForSeconds(anim.GetClip("Close").length);
		JungangJojulja._Instance.sceneJojulja.GetCurLevelTransform().GetComponent<SceneData>().buttonLst[0].gameObject.SetActive(true);
		yield return null;
	}

	//ANIM EVENT
	public void OpenCollider()
	{
	}

	//ANIM EVENT
	public void CloseCollider()
	{
	}
}
