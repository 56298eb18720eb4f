/*
 * A draggable topping tool. While held, it eases its z rotation toward 40 degrees, and Update
 * eases it back to 0 once it is let go. On release it finds every PillingDessert collider within
 * 0.25 units of its child named "point". Each one gets a sound, a particle burst and the orange or
 * strawberry sprite.
 */
using UnityEngine;

public class PillingJumoney : BaneungMulchae
{
	public bool orange;

	public bool strawBerry;

	private bool isStaying;

	public override void ActionUp(Vector3 mousePosition)
	{
		base.ActionUp(mousePosition);
		Collider2D[] hits = Physics2D.OverlapCircleAll(base.transform.Find("point").position, 0.25f);
		// Clearing isStaying on release lets Update start easing the tilt back.
		this.isStaying = false;
		for (int i = 0; i < hits.Length; i++)
		{
			if (hits != null && hits[i].GetComponent<PillingDessert>() != null)
			{
				JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Bang);
				JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, base.transform.Find("point").position + new Vector3(0f, 0f, -0.5f), 2f);
				// Only orange is checked, so strawberry is used whenever orange is false, even if
				// strawberry is also false.
				if (this.orange)
				{
					hits[i].GetComponent<PillingDessert>().PillingOrange();
				}
				else
				{
					hits[i].GetComponent<PillingDessert>().PillingStrawBerry();
				}
			}
		}
	}

	public override void ActionStay(Vector3 mousePosition)
	{
		base.ActionStay(mousePosition);
		this.isStaying = true;
		// At 60 fps the factor is about 0.083, so each frame covers roughly 8% of the remaining
		// angle.
		base.transform.localEulerAngles = Vector3.Lerp(base.transform.localEulerAngles, new Vector3(base.transform.localEulerAngles.x, base.transform.localEulerAngles.y, 40f), Time.deltaTime * 5f);
	}

	public virtual void Update()
	{
		if (!this.isStaying)
		{
			base.transform.localEulerAngles = Vector3.Lerp(base.transform.localEulerAngles, new Vector3(base.transform.localEulerAngles.x, base.transform.localEulerAngles.y, 0f), Time.deltaTime * 5f);
		}
	}
}
