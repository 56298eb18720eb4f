/*
 * A cup whose liquid level is the y scale of its liquid child. FillUp and FillDown step that
 * level, and DoFillUpCo tweens it to full. The nested liquid sprite eases toward the pouring
 * color.
 */
using System.Collections;
using UnityEngine;

public class JuiceCup : BaneungMulchae
{
	public void FillUp()
	{
		// Steps by 0.01 per call, so an empty cup needs 100 calls to reach 1.
		if (base.transform.Find("liquid").localScale.y < 1f)
		{
			base.transform.Find("liquid").localScale = new Vector3(1f, base.transform.Find("liquid").localScale.y + 0.01f, 1f);
		}
	}

	public void FillDown()
	{
		if (base.transform.Find("liquid").localScale.y > 0f)
		{
			base.transform.Find("liquid").localScale = new Vector3(1f, base.transform.Find("liquid").localScale.y - 0.01f, 1f);
		}
	}

	public void ChangeColor(Color color)
	{
		// Called every frame while pouring, so the color blends gradually from its white start.
		this.curColor = Color.Lerp(this.curColor, color, Time.deltaTime * 5f);
		base.transform.Find("liquid").Find("liquid").GetComponent<SpriteRenderer>().color = this.curColor;
	}

	public override void ActionUp(Vector3 mousePosition)
	{
		base.ActionUp(mousePosition);
	}

	public void DoFillUpCo()
	{
		base.StartCoroutine(this.FillUpCo());
	}

	private IEnumerator FillUpCo()
	{
		TweenScale.Begin(base.transform.Find("liquid").gameObject, 1f, new Vector3(1f, 1f, 1f));
		yield return null;
		yield break;
	}

	private IEnumerator FillUpCompleteCo()
	{
		Vector3 originPos = base.transform.Find("liquid").localPosition;
		// Moves the liquid to local y maxY over 0.2 seconds, keeping x and z.
		TweenPosition.Begin(base.transform.Find("liquid").gameObject, 0.2f, new Vector3(originPos.x, this.maxY, originPos.z));
		yield return null;
		yield break;
	}

	private Transform juice;

	private Color curColor = Color.white;

	private float maxY = 0.15f;
}
