// Stand-in for UnityEngine.Handheld (Unity engine is not available here): the phone's vibrator; vibrations are
// counted instead of felt.
namespace UnityEngine {
    public static class Handheld {
        public static int VibrateCount;

        public static void Vibrate() {
            VibrateCount++;
        }
    }
}
