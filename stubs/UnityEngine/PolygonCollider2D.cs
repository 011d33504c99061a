// Stand-in for UnityEngine.PolygonCollider2D (Unity engine is not available here): one closed path of `points`
// (local space, moved by `offset`).
namespace UnityEngine {
    public class PolygonCollider2D : Collider2D {
        // Unity's default path is a pentagon-ish shape; a unit square is close enough for a blank collider.
        Vector2[] path = new Vector2[] {
            new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f)
        };

        public Vector2[] points {
            get { return (Vector2[])path.Clone(); }
            set { path = value == null ? new Vector2[0] : (Vector2[])value.Clone(); }
        }

        internal override Shape2D WorldShape() {
            Vector2[] w = new Vector2[path.Length];
            for (int i = 0; i < path.Length; i++) w[i] = WorldPoint(offset + path[i]);
            return Shape2D.Polygon(w);
        }
    }
}
