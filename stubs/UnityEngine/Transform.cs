// Stand-in for the Unity engine's Transform and RectTransform (UnityEngine): the hierarchy with local and world
// position, rotation and scale (world = parent position + parent rotation * (parent lossy scale * local)).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        internal Vector3 m_LocalPosition;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;

        public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
        public Quaternion localRotation { get => m_LocalRotation; set => m_LocalRotation = value; }
        public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }
        public Vector3 localEulerAngles { get => m_LocalRotation.eulerAngles; set => m_LocalRotation = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition);
            set => m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
            set => m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
        }

        public Vector3 lossyScale => m_Parent == null ? m_LocalScale : Scale(m_Parent.lossyScale, m_LocalScale);

        public Vector3 TransformPoint(Vector3 local) => position + rotation * Scale(lossyScale, local);

        public Vector3 InverseTransformPoint(Vector3 world) => Divide(Quaternion.Inverse(rotation) * (world - position), lossyScale);

        static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        static Vector3 Divide(Vector3 a, Vector3 b) =>
            new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);

        public Transform parent { get => m_Parent; set => SetParent(value); }

        // keeps the world position, rotation and scale unless `worldPositionStays` is false (then the local values)
        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            // the engine refuses the transform itself or one below it as its parent
            for (Transform t = parent; t != null; t = t.m_Parent) if (ReferenceEquals(t, this)) return;
            Vector3 p = position, s = lossyScale;
            Quaternion r = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            SetParentRaw(parent);
            if (worldPositionStays)
            {
                position = p;
                rotation = r;
                m_LocalScale = parent == null ? s : Divide(s, parent.lossyScale);
            }
            if (gameObject.activeInHierarchy != wasActive) Engine.RefreshTree(gameObject);
        }

        internal void SetParentRaw(Transform parent)
        {
            if (ReferenceEquals(parent, m_Parent)) return; // same parent: the sibling order stays
            m_Parent?.m_Children.Remove(this);
            m_Parent = parent;
            parent?.m_Children.Add(this);
        }

        public int childCount => m_Children.Count;
        public Transform GetChild(int index) => m_Children[index];

        // "a/b": a direct child named a, then its direct child named b
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.m_Children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public IEnumerator GetEnumerator() => m_Children.ToArray().GetEnumerator();
    }

    // anchors and pivot stay centred on the parent, so the anchored position is the local position
    public class RectTransform : Transform
    {
        public Vector3 anchoredPosition3D { get => localPosition; set => localPosition = value; }
    }
}
