// Stand-in for UnityEngine.CircleCollider2D (Unity engine is not available here): a circle of `radius` at `offset`.
namespace UnityEngine {
    public class CircleCollider2D : Collider2D {
        public float radius = 0.5f;

        internal override Shape2D WorldShape() {
            Vector3 s = transform.lossyScale;
            return Shape2D.Circle(WorldPoint(offset), radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)));
        }
    }
}
