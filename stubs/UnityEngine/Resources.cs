// Stand-in for UnityEngine.Resources (Unity engine is not available here): prefabs come from the host's table
// (Engine.Prefabs, built once and cached), text assets from files under Engine.ResourcesRoot, and art of any other
// asked type is a blank placeholder named after the path; untyped, art is the one kind the game loads so, an
// animator controller.
using System;

namespace UnityEngine {
    public static class Resources {
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance) {
            if (path == null) return null;
            path = path.Replace('\\', '/').Trim('/');
            Type type = systemTypeInstance ?? typeof(Object);
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) {
                GameObject prefab = Engine.LoadPrefab(path);
                if (prefab != null) {
                    if (type == typeof(Object) || type == typeof(GameObject)) return prefab;
                    Component c = prefab.GetComponent(type);
                    if (c != null) return c;
                }
            }
            if (type == typeof(Object) || type == typeof(TextAsset)) {
                TextAsset t = Engine.LoadText(path);
                if (t != null) return t;
            }
            if (type == typeof(GameObject) || type == typeof(TextAsset)) {
                Debug.LogWarning("Resources.Load: nothing at '" + path + "'");
                return null;
            }
            return Engine.Placeholder(path, type == typeof(Object) ? typeof(RuntimeAnimatorController) : type);
        }

        public static AsyncOperation UnloadUnusedAssets() {
            var op = new AsyncOperation();
            op.done = true;
            op.prog = 1f;
            return op;
        }
    }
}
