/*
 * Moves a RectTransform's anchoredPosition3D linearly from "from" to "to" as UITweener advances
 * its factor. Begin configures and returns the component for a GameObject.
 */
using UnityEngine;

/// <summary>
/// Tween the object's anchored position.
/// </summary>

[AddComponentMenu("NGUI/Tween/Tween Anchor Position")]
public class TweenAnchorPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    RectTransform mTrans;

    /// <summary>
    /// The RectTransform is fetched on first use and cached; the object must have one.
    /// </summary>
    public RectTransform cachedTransform { get { if (mTrans == null) mTrans = GetComponent<RectTransform>(); return mTrans; } }

    public Vector3 position { get { return cachedTransform.anchoredPosition3D; } set { cachedTransform.anchoredPosition3D = value; } }

    /// <summary>
    /// Tween the value.
    /// </summary>

    protected override void OnUpdate(float factor, bool isFinished) { cachedTransform.anchoredPosition3D = from  * (1f - factor) + to  * factor; }

    /// <summary>
    /// Start the tweening operation.
    /// </summary>

    static public TweenAnchorPosition Begin(GameObject go, float duration, Vector3 start,Vector3 end, float delay)
    {
        // At factor 0.25 the position becomes from·0.75 + to·0.25. The start and end set here
        // override whatever the component held before.
        TweenAnchorPosition comp = UITweener.Begin<TweenAnchorPosition>(go, duration);
        comp.from = start;
        comp.to = end;
        // The delay is assigned after UITweener.Begin, so it applies to the run that Begin has
        // just set up.
        comp.delay = delay;
        return comp;
    }

}
