/*
 * The draggable half of snapping. m_Parent names the SnapperHolder currently holding it, and
 * m_Offset is added to the holder's offset when it is placed. Pressing it makes the holder release
 * it and moves it under the current level's root. m_InTrigger clamps negative values to zero.
 */
using UnityEngine;

public class Snapper : BaneungMulchae
{
	public SnapperHolder m_Parent;
	public Vector3 m_Offset;

	public int m_InTriggerCount;
	public int m_InTrigger{
		get{  return m_InTriggerCount;  }
		set{  m_InTriggerCount = Mathf.Clamp(value, 0, int.MaxValue);  }
	}

    protected override void Start()
    {
        base.Start();
    }

    public override void ActionDown(Vector3 mousePosition)
	{
        base.ActionDown(mousePosition);
		if(m_Parent != null)
		{
            m_Parent.RemoveSnapHolder(this);
            transform.parent = JungangJojulja._Instance.sceneJojulja.GetCurLevelTransform();
            m_Parent = null;
        }
	}
}
