// Stand-in for UnityEngine.Collision2D (Unity engine is not available here): what OnCollision*2D receives -
// the other object's collider and its GameObject/Transform.
namespace UnityEngine {
    public class Collision2D {
        public Collider2D collider { get; internal set; }

        public GameObject gameObject {
            get { return collider != null ? collider.gameObject : null; }
        }

        // The other body's transform (its rigidbody's object, else the collider's object).
        public Transform transform {
            get {
                if (collider == null) return null;
                Rigidbody2D rb = collider.attachedRigidbody;
                return rb != null ? rb.transform : collider.transform;
            }
        }
    }
}
