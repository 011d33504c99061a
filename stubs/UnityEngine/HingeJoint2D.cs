// Stand-in for UnityEngine.HingeJoint2D (Unity engine is not available here): pins a point of its body (anchor) to a
// point of the connected body (connectedAnchor; a point of the world without one), about which the body swings.
namespace UnityEngine {
    public class HingeJoint2D : Joint2D {
        public Rigidbody2D connectedBody;
        public Vector2 anchor;
        public Vector2 connectedAnchor;

        // After the bodies moved: the body's centre is put back at the anchor's distance from the pivot, turned so the
        // anchor faces the pivot, and its velocity away from the pivot is dropped.
        internal void Solve() {
            Rigidbody2D rb = GetComponent<Rigidbody2D>();
            if (rb == null || rb.isKinematic) return;
            Vector2 pivot = connectedBody != null ? (Vector2)connectedBody.transform.TransformPoint(connectedAnchor) : connectedAnchor;
            Vector2 center = rb.position;
            float length = ((Vector2)transform.TransformPoint(anchor) - center).magnitude;
            Vector2 dir = center - pivot;
            if (dir.sqrMagnitude < 1e-8f) dir = Vector2.down;
            dir.Normalize();
            rb.position = pivot + dir * length;
            rb.velocity -= dir * Vector2.Dot(rb.velocity, dir);
            float angle = (Mathf.Atan2(-dir.y, -dir.x) - Mathf.Atan2(anchor.y, anchor.x)) * Mathf.Rad2Deg;
            Vector3 e = transform.eulerAngles;
            transform.eulerAngles = new Vector3(e.x, e.y, angle);
        }
    }
}
