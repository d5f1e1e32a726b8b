// Stand-in for the Unity engine: Time, kept by the player loop (PlayerLoopHost).
namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;
        internal static readonly System.Diagnostics.Stopwatch sinceFrame = System.Diagnostics.Stopwatch.StartNew();
        internal static double unscaledClock;

        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime => (float)unscaledClock;
        public static int frameCount { get; internal set; }
        /// <summary>
        /// Accepts any value, negatives too; Unity does not accept a negative scale.
        /// </summary>
        public static float timeScale { get { return scale; } set { scale = value; } }
        public static float realtimeSinceStartup => (float)(unscaledClock + sinceFrame.Elapsed.TotalSeconds);
    }
}
