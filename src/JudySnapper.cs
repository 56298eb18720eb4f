/*
 * A snapper for Judy that moves objects to the holder with sound, whatever withSound is passed.
 */
using UnityEngine;

public class JudySnapper : AnimationSnapper
{
	protected override void MoveToHolder(GameObject g, Vector3 offset = default(Vector3), bool withSound = true)
	{
		base.MoveToHolder(g, offset, true);
	}

	public Judy judy;
}
