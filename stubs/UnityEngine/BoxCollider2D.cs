// Stand-in for UnityEngine.BoxCollider2D (Unity engine is not available here): a box of `size` around `offset`.
namespace UnityEngine {
    public class BoxCollider2D : Collider2D {
        public Vector2 size = new Vector2(1f, 1f);

        internal override Shape2D WorldShape() {
            float hx = size.x * 0.5f, hy = size.y * 0.5f;
            return Shape2D.Polygon(new Vector2[] {
                WorldPoint(offset + new Vector2(-hx, -hy)),
                WorldPoint(offset + new Vector2(hx, -hy)),
                WorldPoint(offset + new Vector2(hx, hy)),
                WorldPoint(offset + new Vector2(-hx, hy))
            });
        }
    }
}
