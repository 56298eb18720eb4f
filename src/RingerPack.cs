/*
 * Holds six parts, each needing a SpriteRenderer, and ChangeColor sets all of them to one colour.
 * RingerLineMount switches ringerLine on and ringerLineB off.
 */
using UnityEngine;

public class RingerPack : BaneungMulchae
{
	public Transform ringerA;

	public Transform ringerB;

	public Transform ringerLine;

	public Transform ringerLine_B;

	public Transform ringerLineB;

	public Transform ringerLineB_B;

	public override void ActionDown(Vector3 mousePosition)
	{
		// Only the base press handling runs.
		base.ActionDown(mousePosition);
	}

	public void ChangeColor(Color tgColor)
	{
		this.ringerA.GetComponent<SpriteRenderer>().color = tgColor;
		this.ringerB.GetComponent<SpriteRenderer>().color = tgColor;
		this.ringerLine.GetComponent<SpriteRenderer>().color = tgColor;
		this.ringerLine_B.GetComponent<SpriteRenderer>().color = tgColor;
		this.ringerLineB.GetComponent<SpriteRenderer>().color = tgColor;
		this.ringerLineB_B.GetComponent<SpriteRenderer>().color = tgColor;
	}
}
