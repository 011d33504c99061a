// Stand-in for UnityEngine.DistanceJoint2D (Unity engine is not available here): settings kept, not simulated.
namespace UnityEngine {
    public class DistanceJoint2D : Joint2D {
        public Vector2 connectedAnchor;
    }
}
