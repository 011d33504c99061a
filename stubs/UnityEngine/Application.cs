// Stand-in for UnityEngine.Application (Unity engine is not available here): an Android phone; OpenURL and Quit are
// recorded in Engine and printed; persistentDataPath is set by the host or tests.
using System.IO;

namespace UnityEngine {
    public static class Application {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; } = -1;

        public static string persistentDataPath {
            get { return Engine.PersistentDataPath; }
            set { Engine.PersistentDataPath = value; }
        }

        public static void OpenURL(string url) {
            Engine.OpenedUrls.Add(url);
            Engine.Print("[url] " + url);
        }
        public static void Quit() {
            Engine.QuitRequested = true;
            Engine.Print("[quit]");
        }
        // Writes a placeholder image file, a blank 1x1 PNG (no renderer here); relative names go under
        // persistentDataPath as on a phone.
        public static void CaptureScreenshot(string filename) {
            string path = Path.IsPathRooted(filename) ? filename : Path.Combine(persistentDataPath, filename);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, System.Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII="));
        }
    }
}
