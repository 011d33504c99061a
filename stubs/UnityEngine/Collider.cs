// Stand-in for UnityEngine.Collider (Unity engine is not available here): base of the 3D colliders, which here
// only serve Physics.Raycast/RaycastAll (touch hit-tests on UI).
namespace UnityEngine {
    public class Collider : Component {
        bool on = true;

        public bool enabled {
            get { return on; }
            set { on = value; }
        }

        // Distance along the ray to where it enters this collider (false if it misses).
        internal virtual bool RayHit(Ray ray, out float distance) {
            distance = 0f;
            return false;
        }
    }
}
