// Stand-in for UnityEngine.Time: frame times of the world's frame loop (1/60 s unscaled per frame).
namespace UnityEngine
{
    /// <summary>
    /// Frame and fixed-step times; scaled values follow timeScale.
    /// </summary>
    public static class Time
    {
        internal static double timeExact;
        internal static double unscaledTimeExact;

        public static float timeScale { get; set; } = 1f;

        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float time => (float)timeExact;

        public static float unscaledTime => (float)unscaledTimeExact;

        public static int frameCount { get; private set; }

        // Starts a frame of the given unscaled length.
        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            deltaTime = step * timeScale;
            unscaledTimeExact += step;
            timeExact += (double)step * timeScale;
        }

        internal static void Reset()
        {
            timeExact = unscaledTimeExact = 0;
            timeScale = 1f;
            deltaTime = unscaledDeltaTime = 0f;
            fixedDeltaTime = 0.02f;
            frameCount = 0;
        }
    }
}
