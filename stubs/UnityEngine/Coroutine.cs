// Stand-in for the Unity engine's Coroutine and WaitForSeconds (UnityEngine): a routine resumes after the
// Updates of a later frame (yield null or a number), once the given game time has passed (WaitForSeconds),
// after a nested routine (yield an IEnumerator) or when another coroutine ends (yield a Coroutine).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        static readonly List<Coroutine> s_Running = new List<Coroutine>();

        readonly MonoBehaviour m_Owner;
        readonly Stack<IEnumerator> m_Routines = new Stack<IEnumerator>();
        int m_YieldFrame;
        float m_ResumeTime;
        Coroutine m_WaitFor;
        bool m_Done;

        Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routines.Push(routine);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine(owner, routine);
            s_Running.Add(co);
            co.Advance();
            return co;
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_Running.FindAll(co => co.m_Owner == (object)owner)) co.End();
        }

        internal static void Clear()
        {
            foreach (Coroutine co in s_Running.ToArray()) co.End();
        }

        // after the frame's Updates: every routine whose wait is over, not one that yielded in this frame
        internal static void RunAll()
        {
            foreach (Coroutine co in s_Running.ToArray())
                if (!co.m_Done && co.m_YieldFrame < Time.frameCount && Time.time + 1e-5f >= co.m_ResumeTime
                    && (co.m_WaitFor == null || co.m_WaitFor.m_Done))
                    co.Advance();
        }

        void Advance()
        {
            while (!m_Done && m_Routines.Count > 0)
            {
                IEnumerator routine = m_Routines.Peek();
                if (!routine.MoveNext())
                {
                    m_Routines.Pop();
                    continue;
                }
                if (m_Done) return; // stopped from inside
                object yielded = routine.Current;
                if (yielded is IEnumerator nested)
                {
                    m_Routines.Push(nested);
                    continue;
                }
                m_YieldFrame = Time.frameCount;
                m_ResumeTime = yielded is WaitForSeconds w ? Time.time + w.m_Seconds : 0f;
                m_WaitFor = yielded as Coroutine;
                return;
            }
            End();
        }

        void End()
        {
            m_Done = true;
            s_Running.Remove(this);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
}
