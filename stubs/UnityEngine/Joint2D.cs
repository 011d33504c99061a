// Stand-in for UnityEngine.Joint2D (Unity engine is not available here): base of the 2D joints; the plain
// physics simulates the hinge only (the others keep their settings).
namespace UnityEngine {
    public class Joint2D : Behaviour {
    }
}
