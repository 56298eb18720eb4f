// Stand-in for the Unity engine's AudioClip and AudioSource (UnityEngine): nothing is heard; a source
// keeps its clip, loop and playing state and tells the host what it was asked to play.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        // stand-in only: a placeholder clip
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        // stand-in only: raised by Play and PlayOneShot
        public static event Action<AudioSource, AudioClip> played;

        // stand-in only: every clip PlayOneShot was asked to play
        public List<AudioClip> oneShots = new List<AudioClip>();

        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        bool m_Playing;
        float m_Time;

        public bool isPlaying => m_Playing;

        public void Play()
        {
            if (clip == null) return;
            m_Playing = true;
            m_Time = 0f;
            played?.Invoke(this, clip);
        }

        public void Stop() { m_Playing = false; }

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null) return;
            oneShots.Add(clip);
            played?.Invoke(this, clip);
        }

        void Update()
        {
            if (!m_Playing || loop) return;
            m_Time += Time.deltaTime;
            if (clip == null || m_Time >= clip.length) m_Playing = false;
        }
    }
}
