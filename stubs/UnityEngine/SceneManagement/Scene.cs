// Stand-in for UnityEngine.SceneManagement.Scene (Unity engine is not available here): the active scene's name/index.
using UnityEngine;

namespace UnityEngine.SceneManagement {
    public struct Scene {
        readonly string m_name;
        internal Scene(string name) { m_name = name; }
        public string name { get { return m_name; } }
        public int buildIndex { get { return Engine.SceneIndex(m_name); } }
        public bool isLoaded { get { return m_name != null; } }
        public bool IsValid() { return m_name != null; }
    }
}
