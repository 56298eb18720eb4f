// Stand-in for the Unity engine's Object.Instantiate (UnityEngine): clones a whole GameObject hierarchy with
// its components' fields, pointing references inside the hierarchy at the clone's own parts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public partial class Object
    {
        // world position and rotation of the original, at the root
        public static T Instantiate<T>(T original) where T : Object
        {
            if (!(original is GameObject) && !(original is Component))
            {
                // This stub copies such an object field by field, so its lists and arrays stay
                // shared with the original, while Unity gives a cloned ScriptableObject its own
                // copy of its serialized data.
                var copy = (T)original.MemberwiseClone();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Transform source = Root(original).transform;
            return Clone(original, null, source.position, source.rotation);
        }

        // the original's local position, rotation and scale under `parent`
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            Transform source = Root(original).transform;
            return Clone(original, parent, source.localPosition, source.localRotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Clone(original, null, position, rotation);

        static GameObject Root(Object original) => original as GameObject ?? ((Component)original).gameObject;

        static T Clone<T>(T original, Transform parent, Vector3 localPosition, Quaternion localRotation) where T : Object
        {
            GameObject source = Root(original);
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = Copy(source, map);
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform))
                    CopyFields(c, (Component)pair.Value, map);

            root.name = source.name + "(Clone)";
            Transform t = root.transform;
            t.SetParentRaw(parent);
            t.m_LocalPosition = localPosition;
            t.m_LocalRotation = localRotation;
            Engine.RefreshTree(root);
            return (T)map[original];
        }

        // builds the clone without messages (Attach and SetParentRaw send none); fields are copied afterwards,
        // then Clone wakes it
        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { layer = source.layer, tag = source.tag };
            go.m_ActiveSelf = source.m_ActiveSelf;
            if (source.transform is RectTransform) go.AddComponent<RectTransform>();
            Transform t = go.transform, st = source.transform;
            t.m_LocalPosition = st.m_LocalPosition;
            t.m_LocalRotation = st.m_LocalRotation;
            t.m_LocalScale = st.m_LocalScale;
            map[source] = go;
            map[st] = t;
            foreach (Component c in source.m_Components)
            {
                if (c is Transform) continue;
                var k = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b) ((Behaviour)k).m_Enabled = b.m_Enabled;
                go.Attach(k);
                map[c] = k;
            }
            foreach (Transform child in st.m_Children)
                Copy(child.gameObject, map).transform.SetParentRaw(t);
            return go;
        }

        // stand-in types: every field below the engine's own bookkeeping; game types: the serialized fields
        static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool standIn = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(all))
                    if (standIn || IsSerialized(f))
                        f.SetValue(target, CopyValue(f.GetValue(source), map));
            }
        }

        static bool IsSerialized(FieldInfo f) =>
            !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && IsSerializable(f.FieldType);

        static bool IsSerializable(Type t)
        {
            // Jagged arrays and lists of lists pass this check and are copied here, while Unity
            // serializes neither, so its clones keep the field's initial value.
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
            // Only the engine's own value types count here, so fields of the game's [Serializable]
            // classes and structs keep the clone's initial values, while Unity copies those as
            // well.
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.IsValueType && t.Assembly == typeof(Object).Assembly);
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out Object counterpart) ? counterpart : o;
                case Array a:
                    var array = (Array)a.Clone();
                    for (int i = 0; i < array.Length; i++) array.SetValue(CopyValue(a.GetValue(i), map), i);
                    return array;
                case IList list when value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var copy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) copy.Add(CopyValue(item, map));
                    return copy;
                default:
                    return value;
            }
        }
    }
}
