// Stand-in for UnityEngine.RaycastHit2D (Unity engine is not available here): one hit of a Physics2D ray;
// converts to false when nothing was hit.
namespace UnityEngine {
    public struct RaycastHit2D {
        public Collider2D collider { get; internal set; }
        internal float distance;   // for ordering the hits

        public static implicit operator bool(RaycastHit2D hit) {
            return hit.collider != null;
        }
    }
}
