/*
 * Tweens an object's world y from "from" to "to". Each frame the point passes through the central
 * Zorder's GetOrderedPosition for ZLayer.Idle on the given floor, and then z is replaced with
 * FinalZ. If the object has a JungryuckMulchae, the tween cancels itself and drops its finish
 * callbacks once the object's parent differs from "parent" or gravity is turned off. Begin sets
 * FinalZ to groundZ, and when the duration is zero or less it jumps straight to the end.
 */
using UnityEngine;

/// <summary>
/// Tween the object's position.
/// </summary>

[AddComponentMenu("NGUI/Tween/PositionY")]
public class TweenPositionY : UITweener
{
    public float from;
    public float to;
    /// <summary>
    /// Floor index passed to GetOrderedPosition when ordering each frame's position.
    /// </summary>
    public int floor;

    Transform mTrans;
    /// <summary>
    /// Begin stores the same value here and in FinalZ; only FinalZ is written to the position.
    /// </summary>
    public float groundZ;
    public float FinalZ;
    /// <summary>
    /// The parent a fall began under: it stops once the object has another, or no longer uses gravity.
    /// </summary>
    public Transform parent;
    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }
    /// <summary>
    /// The setter changes world y only, keeping the current world x and z.
    /// </summary>
    public float positiony { get { return cachedTransform.position.y; } set { cachedTransform.position = new Vector3(cachedTransform.position.x, value, cachedTransform.position.z); } }

    /// <summary>
    /// Tween the value.
    /// </summary>

    protected override void OnUpdate(float factor, bool isFinished)
    {
        JungryuckMulchae gravityObject = GetComponent<JungryuckMulchae>();
        // Objects without a JungryuckMulchae are never cancelled here. Clearing onFinished keeps a
        // cancelled tween from firing its finish callback.
        if (gravityObject != null && (cachedTransform.parent != parent || !gravityObject.m_UseGravity))
        {
            enabled = false;
            onFinished.Clear();
            return;
        }

        // Linear interpolation: from = 2, to = 0, factor = 0.5 gives y = 1; x and z are copied
        // from the current position.
        var pos = new Vector3(cachedTransform.position.x, from * (1f - factor) + to * factor, cachedTransform.position.z);


        // Whatever z GetOrderedPosition returns is discarded on the next line in favour of FinalZ.
        var orderpos = JungangJojulja._Instance.m_Zorder.GetOrderedPosition(pos, ZLayer.Idle, floor);
        orderpos.z = FinalZ;
        cachedTransform.position = orderpos;
    }
    /// <summary>
    /// Start the tweening operation.
    /// </summary>

    static public TweenPositionY Begin(GameObject go, float duration, float from, float to, float groundZ,  bool destroyafter, Method method, EventDelegate finished, int floor = 0)
    {
        TweenPositionY comp = UITweener.Begin<TweenPositionY>(go, duration);
        // Runs on scaled time, so a time scale of 0 freezes the tween.
        comp.ignoreTimeScale = false;
        comp.from = from;
        comp.to = to;
        comp.method = method;
        comp.floor = floor;
        comp.groundZ = groundZ;
        comp.FinalZ = groundZ;
        // EventDelegate.Set replaces the existing onFinished list with this single callback.
        EventDelegate.Set(comp.onFinished, finished);

        // With no duration, the end position is applied at once with isFinished true and the
        // component is disabled.
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
