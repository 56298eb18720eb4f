// Stand-in for the Unity engine's Component, Behaviour and MonoBehaviour (UnityEngine): parts of a GameObject;
// Behaviours can be switched off; MonoBehaviours run coroutines.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;
        // engine bookkeeping: Awake ran, OnEnable ran (and OnDisable not since), Start ran
        internal bool m_Awoken, m_Live, m_Started;

        internal override Object NameHolder => m_GameObject;

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject.transform;
        public string tag { get => m_GameObject.tag; set => m_GameObject.tag = value; }

        public bool CompareTag(string tag) => m_GameObject.CompareTag(tag);
        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();

        // this object's first, then its active children's, depth first
        public T GetComponentInChildren<T>() where T : class
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform)
                if (found == null && child.gameObject.activeSelf) found = child.GetComponentInChildren<T>();
            return found;
        }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                m_Enabled = value;
                if (m_GameObject != null) Engine.Refresh(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        // runs the routine to its first yield now; the rest after the Updates of later frames
        public Coroutine StartCoroutine(IEnumerator routine) => Coroutine.Start(this, routine);

        public void StopAllCoroutines() => Coroutine.StopAll(this);
    }
}
