// Stand-in for UnityEngine.AnimationClip (Unity engine is not available here): a named animation with a length
// in seconds (0 for a blank placeholder) and how it wraps.
namespace UnityEngine {
    public class AnimationClip : Object {
        public bool legacy;
        public WrapMode wrapMode;

        public float length { get; set; }
    }
}
