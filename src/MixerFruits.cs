/*
 * When released within 0.5 units of a MixerMachine, the fruit passes its color to that machine and
 * destroys itself.
 */
using UnityEngine;

public class MixerFruits : BaneungMulchae {

	public Color color;

	public override void ActionUp (Vector3 mousePosition)
	{
		base.ActionUp (mousePosition);

		Collider2D[] hit = Physics2D.OverlapCircleAll(transform.position, .5f);

		for (int i = 0 ; i < hit.Length ; i++ )
		{
			if(hit != null && hit[i].GetComponent<MixerMachine>() != null)
			{
				hit[i].GetComponent<MixerMachine>().DoMixing(color);
				Destroy(this.gameObject);
			}
		}
	}
}
