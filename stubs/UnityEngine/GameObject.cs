// Stand-in for the Unity engine's GameObject (UnityEngine): a named, tagged, layered holder of components,
// its Transform first; activating and deactivating it runs its components' Awake/OnEnable/OnDisable.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.Register(this);
        }

        public Transform transform => (Transform)m_Components[0];
        /// <summary>
        /// Any string is stored as a tag in this stub, while Unity throws when the tag is not
        /// defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is stored as the layer here, while Unity accepts only 0 to 31 and reports an
        /// error for other values, so a -1 from NameToLayer is kept only in this stub.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy => m_ActiveSelf && (transform.m_Parent == null || transform.m_Parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            if (activeInHierarchy != was) Engine.RefreshTree(this);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (!componentType.IsInstanceOfType(transform)) ReplaceTransform((Transform)Activator.CreateInstance(componentType, true));
                return transform;
            }
            var c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            if (activeInHierarchy) Engine.Wake(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
        }

        // AddComponent<RectTransform>(): the new transform takes the old one's place, parent, children and values
        void ReplaceTransform(Transform t)
        {
            Transform old = transform;
            t.m_LocalPosition = old.m_LocalPosition;
            t.m_LocalRotation = old.m_LocalRotation;
            t.m_LocalScale = old.m_LocalScale;
            t.m_Parent = old.m_Parent;
            if (t.m_Parent != null) t.m_Parent.m_Children[t.m_Parent.m_Children.IndexOf(old)] = t;
            t.m_Children.AddRange(old.m_Children);
            foreach (Transform child in t.m_Children) child.m_Parent = t;
            t.m_GameObject = this;
            m_Components[0] = t;
            old.m_Destroyed = true;
        }

        public T GetComponent<T>() => m_Components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => m_Components.OfType<T>().ToArray();

        // stand-in only: calls `method` on every component that declares it (any access, inherited too)
        internal void Send(string method, params object[] args)
        {
            foreach (Component c in m_Components.ToArray())
                if (!c.m_Destroyed) Engine.Call(c, method, args);
        }
    }
}
