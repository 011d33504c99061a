// Stand-in for UnityEngine.Space (Unity engine is not available here): frame for Transform.Translate/Rotate.
namespace UnityEngine {
    public enum Space { World = 0, Self = 1 }
}
