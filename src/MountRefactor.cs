/*
 * A mount base that also records which trigger holds it in m_Trigger and switches its own
 * colliders. Applying a mount turns them off and resetting turns them back on. EnableColliders
 * does nothing while m_CanUnmount is true, which is the default. So only objects marked as not
 * unmountable lose their colliders.
 */
using UnityEngine;

public class MountRefactor : JungryuckMulchae 
{
	public bool m_HasMountSound;
	public MountType m_Type;
	public bool m_IsMounted;
	public bool m_CanUnmount = true;
	protected JuingongTrigger m_Trigger;
	public Vector3 m_Position;
	public Vector3 m_Rotation;
	protected Vector3 m_InitRotation;
	protected Vector3 m_InitScale;
	public Vector3 m_Scale = new Vector3(1,1,1);

	protected override void Start()
	{
		base.Start();

		m_InitRotation = transform.localEulerAngles;
		m_InitScale = transform.localScale;
	}

	public virtual void SetParent(Transform t)
	{
		transform.SetParent(t);
	}

	/// <summary>
	/// Restores rotation and scale but keeps the current local position.
	/// </summary>
	public virtual void ResetVisual(JuingongTrigger ct)
	{
		m_Trigger = null;
		transform.localEulerAngles = m_InitRotation;
		transform.localScale = m_InitScale;
		m_IsMounted = false;
		EnableColliders(true);
	}

	public virtual void ApplyMountVisual(JuingongTrigger ct)
	{
		m_Trigger = ct;
		m_IsMounted = true;
		transform.localEulerAngles = m_Rotation;
		transform.localScale = m_Scale;
		transform.localPosition = m_Position;
		EnableColliders(false);
	}
	
	/// <summary>
	/// Same mirroring as the plain pose: y rotation plus 180, with x and z position negated.
	/// </summary>
	public virtual void ApplyReversedMountVisual(JuingongTrigger ct)
	{
		m_Trigger = ct;
		m_IsMounted = true;
		transform.localEulerAngles = new Vector3(m_Rotation.x, m_Rotation.y + 180, m_Rotation.z);
		transform.localScale = m_Scale;
		transform.localPosition = new Vector3(m_Position.x * -1, m_Position.y, m_Position.z * -1);
		EnableColliders(false);
	}

	public virtual void MountSound()
	{
		if(!m_HasMountSound) {
			return;
		}
	}

	/// <summary>
	/// Covers only the Collider2D components on this object, not on its children.
	/// </summary>
	protected void EnableColliders(bool value)
	{
		if(m_CanUnmount) {
			return;
		}
		foreach (Collider2D c in GetComponents<Collider2D>()) {
			c.enabled = value;
		}
	}
}
