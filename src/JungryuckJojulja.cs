using UnityEngine;

/// <summary>
/// Gravity: drops a released object straight down onto the top of the nearest "ground" collider
/// below its bottom point. With nothing below, it comes back down by the lift its press gave it.
/// </summary>
public class JungryuckJojulja : MainComponent
{
    /// <summary>
    /// Played on landing when the fall asked for sound.
    /// </summary>
    public AudioClip m_LandingSound;

    /// <summary>
    /// Fall time is m_FallTime * sqrt(height): 0.2 units take 0.2 s, 4 units 0.9 s.
    /// </summary>
    public float m_FallTime = 0.45f;

    /// <summary>
    /// A bottom this far inside a surface still stands on it.
    /// </summary>
    public float m_GroundTolerance = 0.05f;

    private int m_GroundMask;

    public override void Init()
    {
        m_GroundMask = 1 << LayerMask.NameToLayer("ground");
    }

    public void ApplyGravity(JungryuckMulchae obj, bool withsound)
    {
        Collider2D ground = FindGround(obj);
        float lift = obj.m_PickLift;
        obj.m_PickLift = 0f;
        if (ground == null)
        {
            obj.transform.position -= new Vector3(0f, lift, 0f);
            HitGround(obj);
            return;
        }

        float height = obj.m_Bottom.GetCenterPoint().y - GetTop(ground);
        if (height <= 0f)
        {
            HitGround(obj);
            return;
        }

        Vector3 pos = obj.transform.position;
        float to = pos.y - height;
        // The depth it will have once landed, kept for the whole fall.
        float groundZ = pos.z;
        if (obj.m_CanOrder)
            groundZ = obj.GetOrderedPosition(new Vector3(pos.x, to, pos.z), ZLayer.Idle, obj.m_Floor).z;

        EventDelegate landed = new EventDelegate(() => {
            HitGround(obj);
            if (withsound && m_LandingSound != null)
                JungangJojulja._Instance.m_Sounds.PlayOneShot(m_LandingSound);
        });
        TweenPositionY.Begin(obj.gameObject, m_FallTime * Mathf.Sqrt(height), pos.y, to, groundZ, false,
            UITweener.Method.EaseIn, landed, obj.m_Floor).parent = obj.transform.parent;
    }

    /// <summary>
    /// Ends a fall where the object is now and orders it.
    /// </summary>
    public void HitGround(JungryuckMulchae obj)
    {
        TweenPositionY fall = obj.GetComponent<TweenPositionY>();
        if (fall != null)
            fall.enabled = false;

        if (obj.m_CanOrder)
            obj.OrderObject(ZLayer.Idle);
    }

    /// <summary>
    /// The highest ground collider whose top is at or below the object's bottom point, not one of
    /// the object's own; null if there is none.
    /// </summary>
    public Collider2D FindGround(JungryuckMulchae obj)
    {
        Vector3 bottom = obj.m_Bottom.GetCenterPoint();
        Collider2D found = null;

        RaycastHit2D[] hits = Physics2D.RaycastAll(bottom, new Vector2(0f, -1f), 100f, m_GroundMask);
        foreach (RaycastHit2D hit in hits)
        {
            if (IsPartOf(hit.collider.transform, obj.transform))
                continue;

            float top = GetTop(hit.collider);
            if (top <= bottom.y + m_GroundTolerance && (found == null || top > GetTop(found)))
                found = hit.collider;
        }
        return found;
    }

    float GetTop(Collider2D c)
    {
        return c.bounds.center.y + c.bounds.extents.y;
    }

    bool IsPartOf(Transform t, Transform root)
    {
        for (; t != null; t = t.parent)
            if (t == root)
                return true;
        return false;
    }
}
