/*
 * Swaps this object's SpriteRenderer sprite to the strawberry or orange one when PillingJumoney is
 * released over it.
 */
using UnityEngine;

public class PillingDessert : MonoBehaviour
{
	public Sprite strawBerry;
	public Sprite orange;

	public void PillingStrawBerry()
	{
		base.GetComponent<SpriteRenderer>().sprite = this.strawBerry;
	}

	public void PillingOrange()
	{
		base.GetComponent<SpriteRenderer>().sprite = this.orange;
	}
}
