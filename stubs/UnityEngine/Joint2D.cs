// Stand-in for UnityEngine.Joint2D (Unity engine is not available here): base of the 2D joints; the plain
// physics keeps their settings but does not simulate them.
namespace UnityEngine {
    public class Joint2D : Behaviour {
    }
}
