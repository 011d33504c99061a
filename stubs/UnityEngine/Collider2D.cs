// Stand-in for UnityEngine.Collider2D (Unity engine is not available here): the shape the plain 2D physics
// (Physics2D) overlap-tests each fixed step; subclasses give the shape in world space.
using System.Collections.Generic;

namespace UnityEngine {
    public class Collider2D : Behaviour {
        public bool isTrigger;
        public Vector2 offset;

        static Collider2D() { Physics2D.Register(); }

        // Rigidbody2D on this object or the nearest parent, as Unity attaches it.
        public Rigidbody2D attachedRigidbody {
            get { return GetComponentInParent<Rigidbody2D>(); }
        }

        // True when this collider and the other one overlap now (both enabled and active).
        public bool IsTouching(Collider2D collider) {
            if (collider == null || !Physics2D.IsLive(this) || !Physics2D.IsLive(collider)) return false;
            return Physics2D.Overlap(WorldShape(), collider.WorldShape());
        }

        // The shape in world space (polygon corners or a circle).
        internal virtual Shape2D WorldShape() {
            return Shape2D.Circle(WorldPoint(offset), 0f);
        }

        internal Vector2 WorldPoint(Vector2 local) {
            Vector3 p = transform.TransformPoint(new Vector3(local.x, local.y, 0f));
            return new Vector2(p.x, p.y);
        }
    }

    // A collider shape in world space: a circle (centre, radius) or a polygon (points in order).
    internal class Shape2D {
        public bool isCircle;
        public Vector2 center;
        public float radius;
        public Vector2[] points;
        public Vector2 min, max;

        public static Shape2D Circle(Vector2 c, float r) {
            Shape2D s = new Shape2D { isCircle = true, center = c, radius = r };
            s.min = new Vector2(c.x - r, c.y - r);
            s.max = new Vector2(c.x + r, c.y + r);
            return s;
        }

        public static Shape2D Polygon(Vector2[] pts) {
            Shape2D s = new Shape2D { points = pts };
            if (pts.Length == 0) return s;
            s.min = pts[0]; s.max = pts[0];
            Vector2 sum = Vector2.zero;
            foreach (Vector2 p in pts) {
                s.min = new Vector2(Mathf.Min(s.min.x, p.x), Mathf.Min(s.min.y, p.y));
                s.max = new Vector2(Mathf.Max(s.max.x, p.x), Mathf.Max(s.max.y, p.y));
                sum += p;
            }
            s.center = sum / pts.Length;
            return s;
        }
    }
}
