// Stand-in for the Unity engine's Application, Screen, SystemInfo and DeviceType (UnityEngine): levels are
// built by the host's registered builders; screen size and device type are set by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        static readonly Dictionary<string, Action> s_Levels = new Dictionary<string, Action>();

        // stand-in only: `build` makes the level's objects when the game loads `name`
        public static void RegisterLevel(string name, Action build) => s_Levels[name] = build;

        public static void LoadLevelAdditive(string name)
        {
            if (s_Levels.TryGetValue(name, out Action build)) build();
        }
    }

    public static class Screen
    {
        // set: stand-in only
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public enum DeviceType { Handheld, Desktop }

    public static class SystemInfo
    {
        // set: stand-in only
        public static DeviceType deviceType { get; set; } = DeviceType.Desktop;
    }
}
