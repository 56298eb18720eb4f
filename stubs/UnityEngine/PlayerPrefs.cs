// Stand-in for the Unity engine's PlayerPrefs (UnityEngine): kept in memory for the run; Engine.Reset clears them.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Only strings and ints are stored here; the engine's PlayerPrefs also keep floats, which
        /// this stub lacks.
        /// </summary>
        static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();

        public static void SetString(string key, string value) => s_Values[key] = value;
        public static string GetString(string key, string defaultValue = "") =>
            s_Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => s_Values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) =>
            s_Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static bool HasKey(string key) => s_Values.ContainsKey(key);
        public static void DeleteAll() => s_Values.Clear();
    }
}
