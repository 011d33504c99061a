// Stand-in for UnityEngine.UI.Image (Unity engine is not available here): a UI picture; keeps its sprite and tint.
namespace UnityEngine.UI {
    public class Image : Graphic {
        public Sprite sprite;
    }
}
