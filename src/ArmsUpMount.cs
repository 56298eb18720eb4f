using UnityEngine;

/// <summary>
/// An item a character holds up in its hand. With m_UseMirroring the left hand gets the right-hand
/// pose mirrored.
/// </summary>
public class ArmsUpMount : MountRefactor
{
	public bool m_UseMirroring;
	/// <summary>When set, the item goes back to m_ManualInitScale instead of its scale at Start.</summary>
	public bool m_UseManualInitScale;
	public Vector3 m_ManualInitScale = new Vector3(1,1,1);

	public override void ApplyMountVisual(JuingongTrigger ct)
	{
		if(m_UseMirroring && ct.name == "LeftHand")
		{
			ApplyReversedMountVisual(ct);
			return;
		}
		base.ApplyMountVisual(ct);
	}

	/// <summary>
	/// The left-hand pose: turned 180 degrees around y and x negated; z is kept, as the hand-held
	/// items (Tial, WaterCup) do it.
	/// </summary>
	public override void ApplyReversedMountVisual(JuingongTrigger ct)
	{
		m_Trigger = ct;
		m_IsMounted = true;
		transform.localEulerAngles = new Vector3(m_Rotation.x, m_Rotation.y + 180, m_Rotation.z);
		transform.localScale = m_Scale;
		transform.localPosition = new Vector3(m_Position.x * -1, m_Position.y, m_Position.z);
		EnableColliders(false);
	}

	public override void ResetVisual(JuingongTrigger ct)
	{
		base.ResetVisual(ct);
		if(m_UseManualInitScale)
			transform.localScale = m_ManualInitScale;
	}
}
