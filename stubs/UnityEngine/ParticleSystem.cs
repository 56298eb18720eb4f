// Stand-in for the Unity engine's ParticleSystem (UnityEngine): no particles, only playing/stopped
// and the emission rate.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool playOnAwake = true;
        bool m_Playing;
        float m_Rate = 10f;

        public bool isPlaying => m_Playing;
        public EmissionModule emission => new EmissionModule(this);

        void Awake() { if (playOnAwake) m_Playing = true; }

        public void Play() { m_Playing = true; }
        public void Stop() { m_Playing = false; }

        public struct EmissionModule
        {
            readonly ParticleSystem m_System;
            internal EmissionModule(ParticleSystem system) { m_System = system; }

            public MinMaxCurve rate
            {
                get => m_System.m_Rate;
                // Only the constant is kept here; Unity's setter keeps the whole curve, including
                // its mode.
                set => m_System.m_Rate = value.constant;
            }
        }

        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }
    }
}
