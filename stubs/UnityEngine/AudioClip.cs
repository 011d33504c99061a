// Stand-in for UnityEngine.AudioClip (Unity engine is not available here): a named sound with a length in
// seconds (0 for a blank placeholder).
namespace UnityEngine {
    public class AudioClip : Object {
        public float length { get; set; }
    }
}
