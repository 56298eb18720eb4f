// Stand-in for the Unity engine's Object (UnityEngine): the base of everything the engine owns; a destroyed
// Object compares equal to null and converts to false. Instantiate lives in Object.Instantiate.cs.
namespace UnityEngine
{
    public partial class Object
    {
        string m_Name;
        internal bool m_Destroyed;

        // a component shares its GameObject's name
        internal virtual Object NameHolder => this;

        public string name
        {
            get => NameHolder.m_Name;
            set => NameHolder.m_Name = value;
        }

        // takes effect at the end of the frame, or at the end of the first frame `t` seconds of game time later
        public static void Destroy(Object obj, float t = 0f) => Engine.DestroyLater(obj, t);

        public static bool operator ==(Object x, Object y)
        {
            if (x is null) return y is null || y.m_Destroyed;
            if (y is null) return x.m_Destroyed;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public static implicit operator bool(Object exists) => exists != null;

        public override bool Equals(object other) => other is Object o ? this == o : other == null && m_Destroyed;

        public override int GetHashCode() => base.GetHashCode();
    }
}
