/*
 * A base class for objects that mount onto a trigger. Start records the local rotation and scale.
 * ApplyMountVisual poses the object at the configured local position, rotation and scale. The
 * reversed variant mirrors that pose. ResetVisual restores the recorded rotation and scale and
 * clears the mounted flag, but leaves the position as it is. PlayMountSound is an empty hook that
 * subclasses can override.
 */
using UnityEngine;

public class Mount : JungryuckMulchae 
{
	public bool m_IsMounted;
	public MountType m_Type;
	public Vector3 m_Position;
	public Vector3 m_Rotation;
	private Vector3 m_StartRotation;
	private Vector3 m_StartScale;
	public Vector3 m_Scale = new Vector3(1,1,1);
	public int m_InTriggerCount;

	protected override void Start()
	{
		base.Start();
		m_StartRotation = transform.localEulerAngles;
		m_StartScale = transform.localScale;
	}
	
	public virtual void ResetVisual(JuingongTrigger trigger = null)
	{
		// The trigger is optional; when it is given, the floor is taken from the trigger's parent.
		if(trigger != null)
			m_Floor = trigger.m_Parent.m_Floor;
		transform.localEulerAngles = m_StartRotation;
		transform.localScale = m_StartScale;
		m_IsMounted = false;
	}

	public virtual void ApplyMountVisual(JuingongTrigger trigger = null)
	{
		PlayMountSound();
		m_IsMounted = true;
		transform.localEulerAngles = m_Rotation;
		transform.localScale = m_Scale;
		transform.localPosition = m_Position;
	}
	
	public virtual void ApplyReversedMountVisual(JuingongTrigger trigger = null)
	{
		PlayMountSound();
		m_IsMounted = true;
		// Mirrors the pose by adding 180 to the y rotation and negating x and z. Example: a
		// position of (0.2, 0.5, 0.1) becomes (-0.2, 0.5, -0.1).
		transform.localEulerAngles = new Vector3(m_Rotation.x, m_Rotation.y + 180, m_Rotation.z);
		transform.localScale = m_Scale;
		transform.localPosition = new Vector3(m_Position.x * -1, m_Position.y, m_Position.z * -1);
	}

	public virtual void PlayMountSound()
	{

	}
}
