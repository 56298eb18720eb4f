/*
 * Fades the colour of a UI Text and/or Image on the same GameObject from "from" to "to" using
 * Color.Lerp. Begin starts from whatever colour is currently shown.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tween the sprite's color.
/// </summary>

[AddComponentMenu("NGUI/Tween/Tween Color")]
public class TweenTextColor : UITweener
{
    private Text mText;
    private Image mImage;

    public Color from = Color.white;
    public Color to = Color.white;

    /// <summary>
    /// The getter prefers the Image over the Text, and returns black when neither component is
    /// present.
    /// </summary>
    public Color color
    {
        get
        {
            if(mImage != null)
            {
                return mImage.color;
            }
            else if(mText != null)
            {
                return mText.color;
            }
            else
            {
                return Color.black;
            }
        }
        // When both components are present, both receive the colour.
        set
        {
            if (mText != null) mText.color = value;
            if (mImage == null)
                return;
            mImage.color = value;

        }
    }

    /// <summary>
    /// The components are looked up once here; a Text or Image added later is never tinted.
    /// </summary>
    void Awake ()
    {
        mText = GetComponent<Text>();
        mImage = GetComponent<Image>();
    }

    protected override void OnUpdate(float factor, bool isFinished) { color  = Color.Lerp(from, to, factor); }

    /// <summary>
    /// Start the tweening operation.
    /// </summary>

    static public TweenTextColor Begin(GameObject go, float duration, Color color)
    {
        TweenTextColor comp = UITweener.Begin<TweenTextColor>(go, duration);
        // The start comes from the current colour. With neither a Text nor an Image present, that
        // start is black.
        comp.from = comp.color;
        comp.to = color;

        // With no duration, the target colour is applied at once and the tweener is disabled.
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
