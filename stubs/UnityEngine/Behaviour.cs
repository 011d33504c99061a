// Stand-in for UnityEngine.Behaviour (Unity engine is not available here): a component that can be enabled;
// switching enabled sends OnEnable/OnDisable while its GameObject is active.
namespace UnityEngine {
    public class Behaviour : Component {
        internal bool m_enabled = true;

        public bool enabled {
            get { return m_enabled; }
            set {
                if (m_enabled == value) return;
                m_enabled = value;
                Engine.EnabledChanged(this);
            }
        }
        public bool isActiveAndEnabled { get { return m_enabled && go != null && go.activeInHierarchy; } }
    }
}
