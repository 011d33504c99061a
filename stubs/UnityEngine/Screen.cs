// Stand-in for UnityEngine.Screen (Unity engine is not available here): a 1280x720 landscape phone screen.
namespace UnityEngine {
    public static class Screen {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }
}
