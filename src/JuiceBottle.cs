/*
 * A draggable bottle that pours into cups. While it is held, a ray from just above the bottle
 * looks for a JuiceCup or CoffeeCup and fills it. The bottle then tilts toward 40 degrees and
 * grows subtOffset to lower its own liquid. Update turns subtOffset into the _worldY value on the
 * juiceLiquid child's material each frame.
 */
using System.Collections;
using UnityEngine;

public class JuiceBottle : BaneungMulchae
{
	public void Awake()
	{
		MaterialPropertyBlock materialPropertyBlock = new MaterialPropertyBlock();
		// Reading the existing block first keeps the renderer's other properties when _worldY is
		// written.
		base.transform.Find("juiceLiquid").GetComponent<SpriteRenderer>().GetPropertyBlock(materialPropertyBlock);
		materialPropertyBlock.SetFloat("_worldY", 1f);
		base.transform.Find("juiceLiquid").GetComponent<SpriteRenderer>().SetPropertyBlock(materialPropertyBlock);
	}

	public override void ActionUp(Vector3 mousePosition)
	{
		this.isStaying = false;
		base.ActionUp(mousePosition);
	}

	public override void ActionStay(Vector3 mousePosition)
	{
		this.isStaying = true;
		base.ActionStay(mousePosition);
		RaycastHit2D rayIntersection = Physics2D.GetRayIntersection(new Ray(base.transform.position + new Vector3(0f, 0.1f, 0f), new Vector3(0f, 0f, 1f)), 1000f);
		// JuiceCup is tested before CoffeeCup, and only a JuiceCup also blends toward liquidColor.
		if (rayIntersection.collider != null && rayIntersection.collider.GetComponent<JuiceCup>() != null)
		{
			// The sound plays once on each arrival over a cup, not on every frame of pouring.
			if (!this.isOnCup)
			{
				JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.WaterPouring);
			}
			this.isOnCup = true;
			rayIntersection.collider.GetComponent<JuiceCup>().FillUp();
			rayIntersection.collider.GetComponent<JuiceCup>().ChangeColor(this.liquidColor);
			this.subtOffset += 0.001f;
		}
		else if (rayIntersection.collider != null && rayIntersection.collider.GetComponent<CoffeeCup>() != null)
		{
			if (!this.isOnCup)
			{
				JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.WaterPouring);
			}
			this.isOnCup = true;
			rayIntersection.collider.GetComponent<CoffeeCup>().FillUp();
			this.subtOffset += 0.001f;
		}
		else
		{
			this.isOnCup = false;
		}
		// Lerping by 15*deltaTime eases the tilt toward 40 degrees over a cup and back to 0
		// elsewhere.
		base.transform.localEulerAngles = Vector3.Lerp(base.transform.localEulerAngles, new Vector3(base.transform.localEulerAngles.x, base.transform.localEulerAngles.y, (!this.isOnCup) ? 0f : 40f), Time.deltaTime * 15f);
	}

	public void FillDown()
	{
		this.subtOffset += 0.01f;
	}

	public virtual void Update()
	{
		MaterialPropertyBlock materialPropertyBlock = new MaterialPropertyBlock();
		base.transform.Find("juiceLiquid").GetComponent<SpriteRenderer>().GetPropertyBlock(materialPropertyBlock);
		// Example: after 100 frames of pouring, subtOffset is 0.1, so _worldY is the bottle's y
		// plus 0.4.
		materialPropertyBlock.SetFloat("_worldY", base.transform.position.y + this.initialOffset - this.subtOffset);
		base.transform.Find("juiceLiquid").GetComponent<SpriteRenderer>().SetPropertyBlock(materialPropertyBlock);
	}

	private IEnumerator FillUpCo()
	{
		yield return null;
		yield break;
	}

	private bool isOnCup;

	private bool isStaying;

	private float subtOffset;

	public Color liquidColor;

	private float initialOffset = 0.5f;
}
