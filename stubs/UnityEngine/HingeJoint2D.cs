// Stand-in for UnityEngine.HingeJoint2D (Unity engine is not available here): settings kept, not simulated.
namespace UnityEngine {
    public class HingeJoint2D : Joint2D {
    }
}
