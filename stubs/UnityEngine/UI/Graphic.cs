// Stand-in for UnityEngine.UI.Graphic (Unity engine is not available here): a UI element's tint and its
// RectTransform; draws nothing.
namespace UnityEngine.UI {
    public class Graphic : MonoBehaviour {
        public Color color = Color.white;

        public RectTransform rectTransform {
            get { return transform as RectTransform; }
        }
    }
}
