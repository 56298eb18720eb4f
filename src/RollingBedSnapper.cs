/*
 * Snapper for the bed that takes one character at a time. It places the character with an extra -1
 * on z and shrinks its collider through RollingBed, then restores the collider when the snap is
 * removed.
 */
using UnityEngine;

public class RollingBedSnapper : AnimationSnapper
{
	public RollingBed rollingBed;

	protected override void MoveToHolder(GameObject g, Vector3 offset = default(Vector3), bool withSound = true)
	{
		// While a character is recorded, any further snap is ignored.
		if (this.rollingBed.currentJuingong != null)
		{
			return;
		}
		// Sound is always played, whatever withSound the caller passed.
		base.MoveToHolder(g, offset + new Vector3(0f, 0f, -1f), true);
		this.rollingBed.OffCharacter(g.GetComponent<Juingong>());
	}

	protected override void RemoveSnapDelegate(Snapper go)
	{
		base.RemoveSnapDelegate(go);
		this.rollingBed.OnCharacter();
	}
}
