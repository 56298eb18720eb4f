// Stand-in for the Unity engine's Random (UnityEngine): backed by System.Random, seeded by InitState.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();

        public static void InitState(int seed) => rng = new System.Random(seed);

        // both ends included
        public static float Range(float min, float max) => min + (max - min) * (float)(rng.Next() / (double)(int.MaxValue - 1));

        // max excluded
        public static int Range(int min, int max) => min < max ? rng.Next(min, max) : min;
    }
}
