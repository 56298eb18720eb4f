/*
 * Each press prints a napkin: a copy of napkainObj is spawned at the holder child with a fixed
 * scale and tweened to y -0.71 over 5 seconds. Meanwhile the print light plays for those same 5
 * seconds and the printer sound plays.
 */
using UnityEngine;
using System.Collections;

public class PaperMachine : BaneungMulchae {

	public GameObject napkainObj;
	Transform holder;
	
	public Animation anim;

	protected override void Start ()
	{
		base.Start ();
		// The holder is found only here, so EmitPaper needs Start to have run first.
		holder = transform.Find("holder");
	}

	public override void ActionDown (Vector3 mousePosition)
	{
		base.ActionDown (mousePosition);
		EmitPaper();
	}

	public void EmitPaper()
	{
		StartCoroutine(lightAnimCo());
		GameObject paper = Instantiate(napkainObj, holder);
		paper.transform.localPosition = Vector3.zero;
		paper.transform.localScale = new Vector3(1.0255f,0.9323f,0.9323f);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Printer);
		TweenPosition.Begin(paper, 5.0f, new Vector3(0, -0.71f, 0));
	}

	IEnumerator lightAnimCo()
	{
		anim.Play("PrintAnim");
		yield return new WaitForSeconds(5.0f);
		anim.Play("PrintAnimOff");
		yield return null;
	}
}
