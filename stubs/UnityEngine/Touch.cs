// Stand-in for UnityEngine.Touch (Unity engine is not available here): one finger, filled by Input from the host.
namespace UnityEngine {
    public struct Touch {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }
}
