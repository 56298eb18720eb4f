/*
 * A head part that starts its Judy's stronger wobble when pressed.
 */
using UnityEngine;

public class JudyHead : BaneungMulchae
{
	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		this.judy.PushShaking();
	}

	public Judy judy;
}
