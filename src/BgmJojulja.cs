using UnityEngine;

/// <summary>
/// Background music; each level's SceneData switches it.
/// </summary>
public class BgmJojulja : MainComponent
{
    AudioSource m_Source;

    public override void Init()
    {
        m_Source = GetComponent<AudioSource>();
    }

    public void ChangeBg(AudioClip clip, float volume)
    {
        m_Source.clip = clip;
        m_Source.volume = volume;
        m_Source.loop = true;
        m_Source.Play();
    }
}
