using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays sounds indexed by SoriJongryu, where each enum value's integer picks its clip in m_Sounds.
/// Init must run first because it fetches the shared AudioSource that the PlayOneShot overloads
/// use. CreateAudioShot instead spawns a child copy of m_AudioShot that plays the clip on its own
/// source and is destroyed after the clip's length.
/// </summary>
public class SoriJojulja : MainComponent 
{
    public List<Transform> m_Instruments = new List<Transform>();
    public int m_InstrumentCount;
    AudioSource m_Source;

    public AudioClip[] m_Sounds;

    public GameObject m_AudioShot;

    public override void Init()
    {
        base.Init();
        m_Source = GetComponent<AudioSource>();
    }

    public void PlayOneShot(SoriJongryu type)
    {
        // None plays nothing; any other value must be a valid index into m_Sounds.
        if (type == SoriJongryu.None)
            return;

        m_Source.PlayOneShot(m_Sounds[(int)type]);
    }
    public void PlayOneShot(AudioClip clip)
    {
        m_Source.PlayOneShot(clip);
    }
    public void PlayOneShot(SoriJongryu type, float delay)
	{
	}

    /// <summary>
    /// AudioShot의 참조값을 리턴합니다
    /// </summary>
    public GameObject CreateAudioShot(SoriJongryu type)
    {
        GameObject audioShot = Instantiate(m_AudioShot, transform);
        audioShot.GetComponent<AudioSource>().clip = m_Sounds[(int)type];
        audioShot.GetComponent<AudioSource>().Play();
        // Destroyed after the clip's own length, so a 1.5-second clip lives for 1.5 seconds; a
        // pitch change would not alter that timer.
        Destroy(audioShot, m_Sounds[(int)type].length);
        return audioShot;
    }

    public GameObject CreateAudioShot(AudioClip clip)
    {
        // A null clip spawns nothing and returns null, so callers must check the result.
        if (clip == null)
        {
            return null;
        }

        GameObject audioShot = Instantiate(m_AudioShot, transform);
        audioShot.GetComponent<AudioSource>().clip = clip;
        audioShot.GetComponent<AudioSource>().Play();
        Destroy(audioShot, clip.length);
        return audioShot;
    }
}
