// Stand-in for UnityEngine (the Unity engine): Time, simulated by EngineLoop.Tick (no wall clock).
namespace UnityEngine
{
    public static class Time
    {
        private static double scaledTime;
        private static double unscaledTimeValue;
        private static double fixedTimeValue;
        private static float scaledDelta;
        private static float unscaledDelta;
        private static bool inFixedStep;

        // Inside FixedUpdate, time and deltaTime are the fixed step's, as in Unity.
        public static float time => (float)timeAsDouble;

        public static double timeAsDouble => inFixedStep ? fixedTimeValue : scaledTime;

        public static float deltaTime => inFixedStep ? fixedDeltaTime : scaledDelta;

        public static float unscaledTime => (float)unscaledTimeValue;

        public static float unscaledDeltaTime => unscaledDelta;

        public static float fixedTime => (float)fixedTimeValue;

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float realtimeSinceStartup => (float)unscaledTimeValue;

        public static float timeScale { get; set; } = 1f;

        public static int frameCount { get; private set; }

        /// <summary>
        /// The delta is used exactly as given. Unity caps a frame's deltaTime at
        /// Time.maximumDeltaTime (a third of a second by default), and this stub has no such cap.
        /// </summary>
        internal static void Advance(float deltaTime)
        {
            frameCount++;
            unscaledDelta = deltaTime;
            unscaledTimeValue += deltaTime;
            scaledDelta = deltaTime * timeScale;
            scaledTime += scaledDelta;
        }

        // One fixed step while fixed time lags behind time (at most 10 a frame, then it catches up).
        internal static bool BeginFixedStep()
        {
            if (fixedTimeValue + fixedDeltaTime > scaledTime + 1e-6)
            {
                return false;
            }

            if (scaledTime - fixedTimeValue > 10 * fixedDeltaTime)
            {
                fixedTimeValue = scaledTime - fixedDeltaTime;
            }

            fixedTimeValue += fixedDeltaTime;
            inFixedStep = true;
            return true;
        }

        internal static void EndFixedStep() => inFixedStep = false;

        internal static void Reset()
        {
            scaledTime = unscaledTimeValue = fixedTimeValue = 0;
            scaledDelta = unscaledDelta = 0f;
            inFixedStep = false;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
