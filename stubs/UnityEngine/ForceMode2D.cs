// Stand-in for UnityEngine.ForceMode2D (Unity engine is not available here): how AddForce/AddTorque apply.
namespace UnityEngine {
    public enum ForceMode2D {
        Force = 0,
        Impulse = 1
    }
}
