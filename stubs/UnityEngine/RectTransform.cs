// Stand-in for UnityEngine.RectTransform (Unity engine is not available here): a Transform with a UI size;
// `rect` is the size placed around the pivot (in the element's own space), as Unity computes it when the
// anchors meet at a point.
namespace UnityEngine {
    public class RectTransform : Transform {
        public Vector2 sizeDelta = new Vector2(100f, 100f);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);

        public Rect rect {
            get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); }
        }
    }
}
