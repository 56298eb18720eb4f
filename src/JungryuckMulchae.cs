using UnityEngine;

/// <summary>
/// Draggable object under gravity: lifted when picked, dropped onto the surface below it when
/// released.
/// </summary>
public class JungryuckMulchae : EdongMulchae
{
    public bool m_UseGravity = true;

    /// <summary>
    /// How far the last press lifted the object: with no ground below, the release puts it back down.
    /// </summary>
    [HideInInspector]
    public float m_PickLift;

    protected override void Start()
    {
        base.Start();

        if (!m_DontUseGravityOnStart)
            ApplyGravity(false);
    }

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);

        if (!m_CanDrag)
            return;

        // A pick stops a fall still in progress.
        TweenPositionY fall = GetComponent<TweenPositionY>();
        if (fall != null)
            fall.enabled = false;

        // The grab offset is taken again from the lifted position, so the lift holds while
        // dragging.
        Vector3 before = transform.position;
        ApplyDownOffset();
        m_StartDragOffset -= transform.position - before;
        m_PickLift = transform.position.y - before.y;
    }

    public override void ActionUp(Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);

        if (m_UseGravity)
            ApplyGravity();
    }

    public void EnableGravity(bool value)
    {
        m_UseGravity = value;
    }

    public virtual void ApplyGravity(bool withsound = true)
    {
        JungangJojulja._Instance.m_Gravity.ApplyGravity(this, withsound);
    }

    /// <summary>
    /// The ground-layer object under this one's bottom, or null.
    /// </summary>
    public GameObject GetGroundObject()
    {
        Collider2D ground = JungangJojulja._Instance.m_Gravity.FindGround(this);
        return ground == null ? null : ground.gameObject;
    }
}
