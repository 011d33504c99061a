// Stand-in for UnityEngine.AndroidJavaClass (Unity engine is not available here): there is no Java side here;
// static calls are recorded ("class.method(args)") and answered with defaults, except the sharing plugin's
// GetImagePath, which names a file in Application.persistentDataPath where the shared image is copied, and its Share,
// which prints what is shared and, as the phone's share sheet does, takes the app's focus and gives it back.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
    public class AndroidJavaClass {
        public static readonly List<string> Calls = new List<string>();

        readonly string className;

        public AndroidJavaClass(string className) {
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args) {
            Record(methodName, args);
            if (className != "net.agasper.unitysharingplugin.Sharing" || methodName != "Share") return;
            Debug.Log("[share] " + args[0] + ": " + args[1]);
            Engine.SendApplicationFocus(false);
            Engine.SendApplicationFocus(true);
        }

        public T CallStatic<T>(string methodName, params object[] args) {
            Record(methodName, args);
            if (typeof(T) == typeof(string) && className == "net.agasper.unitysharingplugin.Sharing" && methodName == "GetImagePath")
                return (T)(object)Path.Combine(Application.persistentDataPath, "share_image.png");
            return default(T);
        }

        void Record(string methodName, object[] args) {
            Calls.Add(className + "." + methodName + "(" + string.Join(", ", args ?? new object[0]) + ")");
        }
    }
}
