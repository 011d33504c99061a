// Stand-in for UnityEngine.RaycastHit (Unity engine is not available here): one hit of a Physics ray.
namespace UnityEngine {
    public struct RaycastHit {
        public Collider collider { get; internal set; }
        internal float distance;   // for ordering the hits
    }
}
