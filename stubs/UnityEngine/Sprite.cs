// Stand-in for UnityEngine.Sprite (Unity engine is not available here): a named image; `rect` is its area on
// the texture in pixels (empty for a blank placeholder).
namespace UnityEngine {
    public class Sprite : Object {
        public Rect rect { get; set; }
    }
}
