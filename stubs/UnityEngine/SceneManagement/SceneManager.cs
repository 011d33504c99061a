// Stand-in for UnityEngine.SceneManagement.SceneManager (Unity engine is not available here): loads a scene from
// the host's table (Engine.Scenes) at the end of the current frame.
using UnityEngine;

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.RequestScene(sceneName); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.RequestScene(sceneName); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return Engine.RequestScene(sceneName); }
        public static Scene GetActiveScene() { return new Scene(Engine.CurrentScene); }
    }
}
