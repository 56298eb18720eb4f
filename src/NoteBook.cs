/*
 * Each press plays the paper sound and toggles the child named ViewA; noteBookOn tracks the state,
 * which starts hidden.
 */
using UnityEngine;

public class NoteBook : BaneungMulchae {

	bool noteBookOn = false;
	public override void ActionDown (Vector3 mousePosition)
	{
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.ReserVationPaper);

		if(noteBookOn == false)
		{
			noteBookOn = true;
			transform.Find("ViewA").gameObject.SetActive(true);
		}
		else
		{
			noteBookOn = false;
			transform.Find("ViewA").gameObject.SetActive(false);
		}
	}
}
