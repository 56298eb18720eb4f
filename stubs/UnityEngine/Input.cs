// Stand-in for the Unity engine's Input, Touch and TouchPhase (UnityEngine): the host sets the mouse and the
// touches; each frame end remembers the mouse position and ages the touches as the engine does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static Vector3 s_Mouse, s_LastMouse;
        static bool s_Button;
        static List<Touch> s_Touches = new List<Touch>();

        public static Vector3 mousePosition => s_Mouse;
        public static int touchCount => s_Touches.Count;
        public static Touch GetTouch(int index) => s_Touches[index];
        public static bool GetMouseButton(int button) => button == 0 && s_Button;

        public static float GetAxis(string axisName)
        {
            if (axisName == "Mouse X") return (s_Mouse.x - s_LastMouse.x) * 0.1f;
            throw new ArgumentException("Input Axis " + axisName + " is not setup.");
        }

        // stand-in only
        public static void SetMouse(Vector3 position, bool button) { s_Mouse = position; s_Button = button; }

        // stand-in only: the touches of the coming frames (in index order); the first is also the mouse,
        // its button held while the touch lasts, as the engine reports it
        public static void SetTouches(params Touch[] touches)
        {
            s_Touches = new List<Touch>(touches);
            if (touches.Length > 0) SetMouse(touches[0].position, true);
        }

        // stand-in only: end of frame; ended touches go, the others stand still until the host moves them
        internal static void EndFrame()
        {
            s_LastMouse = s_Mouse;
            int count = s_Touches.Count;
            s_Touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            if (count > 0 && s_Touches.Count == 0) s_Button = false;
            for (int i = 0; i < s_Touches.Count; i++)
            {
                Touch t = s_Touches[i];
                t.phase = TouchPhase.Stationary;
                t.deltaPosition = Vector2.zero;
                s_Touches[i] = t;
            }
        }

        // stand-in only
        internal static void Reset()
        {
            s_Mouse = s_LastMouse = Vector3.zero;
            s_Button = false;
            s_Touches.Clear();
        }
    }
}
