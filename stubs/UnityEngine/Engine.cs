// Stand-in only: the Unity engine's player loop. The host runs frames with Step and clears the world with
// Reset; messages (Awake, OnEnable, Start, Update, ...) are found by name on each component by reflection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<(Object obj, float time)> s_Doomed = new List<(Object, float)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Messages = new Dictionary<(Type, string, int), MethodInfo>();

        // every live (not destroyed) GameObject, in creation order; not to be changed while a caller reads it
        internal static IReadOnlyList<GameObject> Objects => s_Objects;

        // stand-in only: one frame of `deltaTime` seconds
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;
            Physics2D.StepTriggers();
            // Components added later in the frame are not started yet, so each phase only needs to take
            // those of this list that are live when the phase begins.
            Component[] all = s_Objects.SelectMany(go => go.m_Components).ToArray();
            foreach (Component c in Live(all))
                if (c.m_Live && !c.m_Started)
                {
                    c.m_Started = true;
                    Call(c, "Start");
                }
            foreach (Component c in Live(all))
                if (c.m_Live && c.m_Started) Call(c, "Update");
            Coroutine.RunAll();
            foreach (Component c in Live(all))
                if (c.m_Live && c.m_Started) Call(c, "LateUpdate");
            Input.EndFrame();
            DestroyDue();
        }

        // stand-in only: destroys everything without messages and clears time, input, coroutines and PlayerPrefs
        public static void Reset()
        {
            foreach (GameObject go in s_Objects)
            {
                go.m_Destroyed = true;
                foreach (Component c in go.m_Components) c.m_Destroyed = true;
            }
            s_Objects.Clear();
            s_Doomed.Clear();
            Coroutine.Clear();
            Time.deltaTime = Time.time = 0f;
            Time.frameCount = 0;
            Input.Reset();
            PlayerPrefs.DeleteAll();
            Screen.width = 1920;
            Screen.height = 1080;
            SystemInfo.deviceType = DeviceType.Desktop;
        }

        internal static void Register(GameObject go) => s_Objects.Add(go);

        static Component[] Live(Component[] components) => Array.FindAll(components, c => c.m_Live);

        // calls the named method if the component's type (or a base) declares one taking `args.Length` parameters
        internal static void Call(Component target, string method, params object[] args)
        {
            var key = (target.GetType(), method, args.Length);
            if (!s_Messages.TryGetValue(key, out MethodInfo m))
                s_Messages[key] = m = FindMessage(key.Item1, method, args.Length);
            m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static MethodInfo FindMessage(Type type, string method, int parameters)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(all))
                    if (m.Name == method && m.GetParameters().Length == parameters) return m;
            return null;
        }

        // a component newly on an active object: Awake, then OnEnable if enabled
        internal static void Wake(Component c)
        {
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                Call(c, "Awake");
            }
            Refresh(c);
        }

        // OnEnable / OnDisable when the component's live state (awake, enabled, active in hierarchy) changed
        internal static void Refresh(Component c)
        {
            bool live = c.m_Awoken && !c.m_Destroyed && (!(c is Behaviour b) || b.m_Enabled) && c.gameObject.activeInHierarchy;
            if (live == c.m_Live) return;
            c.m_Live = live;
            Call(c, live ? "OnEnable" : "OnDisable");
        }

        // after `go` was activated or deactivated in the hierarchy; a deactivated object's coroutines stop
        internal static void RefreshTree(GameObject go)
        {
            bool active = go.activeInHierarchy;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (active) Wake(c);
                else Refresh(c);
                if (!active && c is MonoBehaviour mb) Coroutine.StopAll(mb);
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
                RefreshTree(child.gameObject);
        }

        internal static void DestroyLater(Object obj, float delay)
        {
            if (obj != null) s_Doomed.Add((obj, Time.time + delay));
        }

        static void DestroyDue()
        {
            var doomed = s_Doomed.ToArray();
            s_Doomed.Clear();
            foreach (var d in doomed)
            {
                if (d.time <= Time.time + 1e-5f) DestroyNow(d.obj);
                else s_Doomed.Add(d);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                Disable(go);
                Forget(go);
                go.transform.SetParentRaw(null);
            }
            else if (obj is Component c)
            {
                if (c is Transform) return; // the engine refuses to destroy a Transform
                Disable(c);
                c.m_Destroyed = true;
                c.gameObject.m_Components.Remove(c);
            }
            else obj.m_Destroyed = true;
        }

        // OnDisable and coroutines stopped, over the whole hierarchy first
        static void Disable(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray()) Disable(c);
            foreach (Transform child in go.transform.m_Children.ToArray()) Disable(child.gameObject);
        }

        static void Disable(Component c)
        {
            if (c.m_Live)
            {
                c.m_Live = false;
                Call(c, "OnDisable");
            }
            if (c is MonoBehaviour mb) Coroutine.StopAll(mb);
        }

        // then gone for good: equal to null, out of Objects
        static void Forget(GameObject go)
        {
            go.m_Destroyed = true;
            s_Objects.Remove(go);
            foreach (Component c in go.m_Components) c.m_Destroyed = true;
            foreach (Transform child in go.transform.m_Children) Forget(child.gameObject);
        }
    }
}
