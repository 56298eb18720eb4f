/*
 * Tweens only the y coordinate linearly between "from" and "to", with no z ordering. The class has
 * no Begin helper, so the endpoints must be set on the component directly.
 */
using UnityEngine;

/// <summary>
/// Tween the object's position.
/// </summary>

[AddComponentMenu("NGUI/Tween/PositionY")]
public class TweenPositionY_NoOrder : UITweener
{
    public float from;
    public float to;

    Transform mTrans;

    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }
    /// <summary>
    /// The getter reads world y but the setter writes localPosition, so the two differ whenever the
    /// parent is offset or scaled.
    /// </summary>
    public float positiony { get { return cachedTransform.position.y; } set { cachedTransform.localPosition = new Vector3(cachedTransform.localPosition.x, value, cachedTransform.localPosition.z); } }

    /// <summary>
    /// Tween the value.
    /// </summary>

    protected override void OnUpdate(float factor, bool isFinished) { positiony = from * (1f - factor) + to * factor; }
}
