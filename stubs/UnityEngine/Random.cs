// Stand-in for the Unity engine (UnityEngine.Random): pseudo-random numbers.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();

        public static void InitState(int seed) { rng = new System.Random(seed); }
        /// <summary>
        /// This can never be 1, whereas Unity's value includes 1.
        /// </summary>
        public static float value => (float)rng.NextDouble();
        public static float Range(float min, float max) => min + (max - min) * (float)rng.NextDouble();
        public static int Range(int min, int max) =>
            min < max ? rng.Next(min, max) : min > max ? max + 1 + rng.Next(min - max) : min;
    }
}
