// Stand-in for the Unity engine (UnityEngine.Time): scaled and unscaled time advanced by the frame loop.
namespace UnityEngine
{
    public static class Time
    {
        static float scaledDelta, unscaledDelta, fixedDelta = 0.02f, scale = 1f;
        internal static bool inFixedStep;

        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float timeSinceLevelLoad { get { return time; } }
        public static float fixedTime { get { return time; } }
        public static int frameCount { get; private set; }
        public static float deltaTime { get { return inFixedStep ? fixedDelta : scaledDelta; } }
        /// <summary>
        /// Unlike Unity, which smooths this over recent frames, this stub gives the raw scaled
        /// delta. Likewise realtimeSinceStartup above is the sum of the frame deltas, not
        /// wall-clock time.
        /// </summary>
        public static float smoothDeltaTime { get { return scaledDelta; } }
        public static float unscaledDeltaTime { get { return unscaledDelta; } }
        public static float fixedDeltaTime { get { return fixedDelta; } set { fixedDelta = value; } }
        public static float fixedUnscaledDeltaTime { get { return fixedDelta; } }
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float timeScale { get { return scale; } set { scale = value < 0 ? 0 : value; } }

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            unscaledDelta = dt;
            unscaledTime += dt;
            scaledDelta = System.Math.Min(dt, maximumDeltaTime) * scale;
            time += scaledDelta;
        }

        internal static void Reset()
        {
            time = unscaledTime = scaledDelta = unscaledDelta = 0f;
            frameCount = 0; scale = 1f; fixedDelta = 0.02f; inFixedStep = false;
        }
    }
}
