/*
 * Holds one Snapper that is dropped onto its trigger. A candidate qualifies by tag when m_SnapTags
 * is non-empty, otherwise by exact object name. A candidate that is released while inside gets
 * gravity and ordering turned off, is parented here and tweened to the combined offsets. Leaving
 * the trigger while pressed, or a press that makes the Snapper call RemoveSnapHolder, unlinks it
 * and restores gravity and ordering. m_HoldingObject and m_SnapObject track the single held
 * object.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SnapperHolder : BaneungMulchae
{
	public Vector3 m_MyOffset;
	public bool m_HoldingObject;
	public string m_SnapName;
	public Snapper m_SnapObject;
	int m_TriggerEnter;
    float m_Timer;

    public List<string> m_SnapTags = new List<string>();

    protected override void Start()
    {
        base.Start();
		// An object preassigned in the Inspector is snapped without sound at Start. It also gets
		// an Up handler, registered with the extra argument 1, that snaps it back whenever it is
		// released.
		if(m_SnapObject!=null)
		{
			m_SnapObject.m_InTrigger++;
            SnapDelegate(m_SnapObject, false);
			m_SnapObject.AddEvent(ActionType.Up, this.gameObject, () => {
				if(m_SnapObject == null)
					return; 
				SnapDelegate(m_SnapObject);
			}, 1);
		}
        // Kinematic, so the holder's own Rigidbody2D is not moved by physics.
        GetComponent<Rigidbody2D>().isKinematic = true;
    }

    protected virtual void OnTriggerEnter2D(Collider2D c)
	{
        if (m_SnapTags.Count > 0)
        {
            if (!m_SnapTags.Contains(c.tag))
                return;
        }
        else
        {
            if (m_SnapName != c.name)
                return;
        }

        if (m_HoldingObject)
			return;

        Snapper s = c.GetComponent<Snapper>();

        // Skips a candidate that is not pressed or is already a child here. It also skips the
        // object that is this holder's parent or grandparent, so a holder never catches what it is
        // mounted on.
        if (s == null || !s.m_Pressed || HasChild(s.transform) || transform.parent == c.transform || transform.parent.parent == c.transform)
            return;

        AddSnappEvent(s);
    }

    protected virtual void OnTriggerStay2D(Collider2D c)
    {
    }

    protected virtual void OnTriggerExit2D(Collider2D c)
	{
        if (m_SnapTags.Count > 0)
        {
            if (!m_SnapTags.Contains(c.tag))
                return;
        }
        else
        {
            if (m_SnapName != c.name)
                return;
        }

        Snapper s = c.GetComponent<Snapper>();

        // While holding one object, another dragged through and out leaves the holder as it is.
        if (s == null || !s.m_Pressed || (m_HoldingObject && s != m_SnapObject))
            return;

        RemoveSnapDelegate(s);
    }

    protected virtual void AddSnappEvent(Snapper go)
    {
        // Only a release inside the trigger snaps. The handler is keyed by this holder, so
        // RemoveSnapDelegate can remove it.
        go.AddEvent(ActionType.Up, this.gameObject, () =>
        {
            SnapDelegate(go);
            OnSnapped(go.gameObject);
        },
        1);
    }


    public void RemoveSnapHolder(Snapper go)
    {
        RemoveSnapDelegate(go);
    }

    public  void DoSnapeDelegate(Snapper go)
    {
        SnapDelegate(go);
    }

    /// <summary>
    /// Always clears both links and the holding flag. A Juingong with m_InGUI set keeps its parent,
    /// gravity and ordering untouched; any other Juingong goes to CharInitHolder, and
    /// non-characters go to the current level's root.
    /// </summary>
    protected virtual void RemoveSnapDelegate(Snapper go)
    {
        JungryuckMulchae gravityObject = go.GetComponent<JungryuckMulchae>();
        go.RemoveEvent(ActionType.Up, this.gameObject);
        go.RemoveEvent(ActionType.Down, this.gameObject);

        if(go.GetComponent<Juingong>())
        {
            if(!go.GetComponent<Juingong>().m_InGUI)
            {
                go.transform.SetParent(JungangJojulja._Instance.CharInitHolder.transform);
                go.EnableOrder(true);
                gravityObject.EnableGravity(true);
            }
                
        }
        else
        {
            go.transform.SetParent(JungangJojulja._Instance.sceneJojulja.GetCurLevelTransform());
            go.EnableOrder(true);
            gravityObject.EnableGravity(true);
        }
        go.m_Parent = null;
        m_SnapObject = null;
        m_HoldingObject = false;
    }

    /// <summary>
    /// Turns off gravity and ordering before moving so the object cannot fall or take orders during
    /// the tween. It then records two-way links, and a Juingong also stores this holder as
    /// curSnapperHolder.
    /// </summary>
    protected virtual void SnapDelegate(Snapper go, bool withsound = true)
    {
        go.GetComponent<JungryuckMulchae>().EnableGravity(false);
        go.EnableOrder(false);
        m_HoldingObject = true;
        MoveToHolder(go.gameObject, go.m_Offset + m_MyOffset, withsound);
        m_SnapObject = go;
        m_SnapObject.m_Parent = this;

        if (go.GetComponent<Juingong>() != null)
            go.GetComponent<Juingong>().curSnapperHolder = this;
    }

    /// <summary>
    /// Reparents first and then tweens the local position over 0.2 seconds. For example, offsets
    /// (0,1,0) and (0,0.5,0) give a target of (0,1.5,-0.05).
    /// </summary>
    protected virtual void MoveToHolder(GameObject g, Vector3 offset = new Vector3(), bool withSound = true)
	{
        g.transform.SetParent(this.transform);
        TweenPosition.Begin(g, 0.2f, Vector3.zero + offset + new Vector3(0, 0, -0.05f));
        
    }

	/// <summary>
	/// Subclass hook called after each release snap. The silent snap in Start does not call it.
	/// </summary>
	public virtual void OnSnapped(GameObject g){}

	public virtual void OnReleased(GameObject g){}

    /// <summary>
    /// Checks only direct children, not deeper descendants.
    /// </summary>
    bool HasChild(Transform t)
    {
        foreach (Transform child in transform)
        {
            if (child == t)
                return true;
        }

        return false;
    }
}
