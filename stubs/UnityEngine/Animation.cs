// Stand-in for the Unity engine's legacy Animation, AnimationClip and Animator (UnityEngine):
// nothing is drawn; Animation plays named clips for their length and fires their events by name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length;
        internal readonly List<(float time, string method)> events = new List<(float, string)>();

        // stand-in only: an animation event calling `method` on the animated object at `time`
        public void AddEvent(float time, string method) { events.Add((time, method)); }
    }

    public class Animation : Behaviour
    {
        List<AnimationClip> m_Clips = new List<AnimationClip>();
        AnimationClip m_Playing;
        float m_Time;
        int m_Plays;

        public bool IsPlaying(string name) => m_Playing != null && m_Playing.name == name;

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip.name != newName)
            {
                var copy = new AnimationClip { name = newName, length = clip.length };
                copy.events.AddRange(clip.events);
                clip = copy;
            }
            m_Clips.RemoveAll(c => c.name == newName);
            m_Clips.Add(clip);
        }

        public AnimationClip GetClip(string name) => m_Clips.Find(c => c.name == name);

        public bool Play(string animation)
        {
            var clip = GetClip(animation);
            if (clip == null) return false;
            m_Playing = clip;
            m_Time = 0f;
            m_Plays++;
            return true;
        }

        void Update()
        {
            if (m_Playing == null) return;
            var clip = m_Playing;
            int play = m_Plays;
            float prev = m_Time;
            m_Time += Time.deltaTime;
            bool done = m_Time >= clip.length;
            float end = done ? clip.length : m_Time;
            foreach (var e in clip.events.ToArray())
            {
                if (e.time >= prev && (e.time < end || (done && e.time <= end)))
                    gameObject.Send(e.method);
                if (play != m_Plays) return; // an event started another clip
            }
            if (done) m_Playing = null;
        }
    }

    public class Animator : Behaviour
    {
        List<string> m_TrueBools = new List<string>();

        // stand-in only: the state last set by Play
        public string currentState;

        public void SetBool(string name, bool value)
        {
            m_TrueBools.Remove(name);
            if (value) m_TrueBools.Add(name);
        }

        public bool GetBool(string name) => m_TrueBools.Contains(name);

        public void Play(string stateName) { currentState = stateName; }
    }
}
