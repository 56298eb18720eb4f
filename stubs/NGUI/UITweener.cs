// Stand-in for NGUI's UITweener (global namespace): runs a 0..1 factor over `duration` after `delay`,
// shaped by `method`, then runs onFinished and disables itself.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut }

    public Method method = Method.Linear;
    public float delay;
    public float duration = 1f;
    public bool ignoreTimeScale = true;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float m_Elapsed;

    protected abstract void OnUpdate(float factor, bool isFinished);

    void Update()
    {
        // ignoreTimeScale is never read in this stub: the tween always advances by Time.deltaTime,
        // while NGUI's UITweener steps by real, unscaled time when that flag is set.
        m_Elapsed += Time.deltaTime;
        if (m_Elapsed < delay) return;
        float factor = duration > 0f ? Mathf.Clamp01((m_Elapsed - delay) / duration) : 1f;
        bool finished = factor >= 1f;
        if (finished) enabled = false; // before onFinished, which may restart the tween
        Sample(factor, finished);
    }

    public void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp01(factor);
        if (method == Method.EaseIn) val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
        else if (method == Method.EaseOut) val = Mathf.Sin(0.5f * Mathf.PI * val);
        else if (method == Method.EaseInOut) val -= Mathf.Sin(val * 2f * Mathf.PI) / (2f * Mathf.PI);
        OnUpdate(val, isFinished);
        if (isFinished) EventDelegate.Execute(onFinished);
    }

    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.duration = duration;
        comp.delay = 0f;
        comp.m_Elapsed = 0f;
        comp.onFinished.Clear();
        comp.enabled = true;
        return comp;
    }
}
