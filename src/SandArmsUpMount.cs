/*
 * Draggable sand castle piece. When picked up while parented to another ArmsUpMount, it is moved
 * to the floor objects and, if m_UseManualInitScale is set, reset to m_ManualInitScale.
 */
using UnityEngine;

public class SandArmsUpMount : ArmsUpMount
{
	private bool isOnParent;

	private bool isOnSandHolder;

	protected override void Start()
	{
		base.Start();
	}

	protected virtual void OnTriggerEnter2D(Collider2D c)
	{
		if (c.GetComponent<SandCastleHolder>() != null)
		{
			this.isOnSandHolder = true;
		}
	}

	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		// The piece needs a parent here, or the GetComponent call throws.
		if (base.transform.parent.GetComponent<ArmsUpMount>() != null)
		{
			this.isOnParent = true;
		}
		if (this.isOnParent)
		{
			base.transform.SetParent(JungangJojulja._Instance.m_Camera.m_FloorObjects.transform);
			if (this.m_UseManualInitScale)
			{
				base.transform.localScale = this.m_ManualInitScale;
			}
			// The flag is cleared so the next press checks the parent again.
			this.isOnParent = false;
		}
	}

	public override void ActionUp(Vector3 mousePosition)
	{
		base.ActionUp(mousePosition);
	}
}
