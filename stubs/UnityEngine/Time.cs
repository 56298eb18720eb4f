// Stand-in for the Unity engine's Time (UnityEngine): advanced by Engine.Step, cleared by Engine.Reset.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }
}
