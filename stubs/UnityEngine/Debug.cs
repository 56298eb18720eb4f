// Stand-in for the Unity engine's Debug and Gizmos (UnityEngine): Log goes to the `logged` event; the debug
// and gizmo lines are editor drawings, and nothing is drawn here.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        // stand-in only: every Debug.Log message
        public static event Action<string> logged;

        public static void Log(object message) => logged?.Invoke(message?.ToString() ?? "Null");

        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
