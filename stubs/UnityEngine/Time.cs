// Stand-in for UnityEngine.Time (Unity engine is not available here): clock advanced by Engine.Step(dt).
namespace UnityEngine {
    /// <summary>
    /// Keeps the frame clock, whose values only code in this assembly can set; a negative timeScale
    /// is stored as zero.
    /// </summary>
    public static class Time {
        internal static float scale = 1f;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale {
            get { return scale; }
            set { scale = value < 0f ? 0f : value; }
        }
    }
}
