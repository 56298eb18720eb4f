/*
 * A napkin that, on its first grab only, tells the WallNapkain two levels above it to emit the
 * next one.
 */
using UnityEngine;

public class Napkain : ArmsUpMount {

	WallNapkain wNapkain;
	bool isAtWallNapkain = true;

	public override void ActionDown (Vector3 mousePosition)
	{
		base.ActionDown (mousePosition);
		if(isAtWallNapkain)
		{
			wNapkain = this.gameObject.transform.parent.parent.GetComponent<WallNapkain>();
			wNapkain.EmitNapkain();
			isAtWallNapkain = false;
		}

		// Reparenting to the level detaches it from the dispenser; the optional manual scale then
		// replaces the local scale that reparenting leaves behind.
		transform.parent = JungangJojulja._Instance.sceneJojulja.GetCurLevelTransform ();
		if (m_UseManualInitScale) {
			transform.localScale = m_ManualInitScale;
		}
	}
}
