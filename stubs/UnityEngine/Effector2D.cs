// Stand-in for UnityEngine.Effector2D (Unity engine is not available here): base of the 2D effectors.
namespace UnityEngine {
    public class Effector2D : Behaviour {
    }
}
