using System.Collections;
using UnityEngine;

/// <summary>
/// Full-screen sprite in front of the camera: fades the view to black and back by its alpha.
/// </summary>
public class FaderInScene : MonoBehaviour
{
    /// <summary>
    /// Matches the half-second waits in SceneJojulja around a level swap.
    /// </summary>
    public float m_FadeTime = 0.5f;

    public void FadeToBlack(EventDelegate.Callback finished = null)
    {
        Fade(1f, finished, 0f);
    }

    public void FadeToAlpha(EventDelegate.Callback finished = null)
    {
        Fade(0f, finished, 0f);
    }

    public void FadeToAlphaDelay(EventDelegate.Callback finished, float delay)
    {
        Fade(0f, finished, delay);
    }

    void Fade(float alpha, EventDelegate.Callback finished, float delay)
    {
        // A new fade replaces the one in progress.
        StopAllCoroutines();
        StartCoroutine(FadeCo(alpha, finished, delay));
    }

    IEnumerator FadeCo(float alpha, EventDelegate.Callback finished, float delay)
    {
        if (delay > 0f)
            yield return new WaitForSeconds(delay);

        SpriteRenderer sprite = GetComponent<SpriteRenderer>();
        Color c = sprite.color;
        float from = c.a;

        for (float t = 0f; t < m_FadeTime; t += Time.deltaTime)
        {
            sprite.color = new Color(c.r, c.g, c.b, Mathf.Lerp(from, alpha, t / m_FadeTime));
            yield return null;
        }
        sprite.color = new Color(c.r, c.g, c.b, alpha);

        if (finished != null)
            finished();
    }
}
