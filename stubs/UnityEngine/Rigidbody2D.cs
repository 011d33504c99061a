// Stand-in for UnityEngine.Rigidbody2D (Unity engine is not available here): a plain body that Physics2D
// integrates each fixed step (gravity * gravityScale, forces, torque, velocity). A kinematic body is not moved
// by the physics step (it keeps its velocity value for when it is made dynamic again).
namespace UnityEngine {
    public class Rigidbody2D : Component {
        public Vector2 velocity;
        public float angularVelocity;     // degrees per second
        public float gravityScale = 1f;
        public bool isKinematic;
        public float drag;                // linear drag, as set in the editor
        public float angularDrag = 0.05f;
        float bodyMass = 1f;

        // Forces and torque gathered since the last fixed step (ForceMode2D.Force).
        internal Vector2 force;
        internal float torque;

        static Rigidbody2D() { Physics2D.Register(); }

        public float mass {
            get { return bodyMass; }
            set { bodyMass = Mathf.Max(value, 0.0001f); }
        }

        public Vector2 position {
            get { Vector3 p = transform.position; return new Vector2(p.x, p.y); }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        public void AddForce(Vector2 force) {
            AddForce(force, ForceMode2D.Force);
        }

        public void AddForce(Vector2 force, ForceMode2D mode) {
            if (mode == ForceMode2D.Impulse) velocity += force / bodyMass;
            else this.force += force;
        }

        public void AddTorque(float torque) {
            AddTorque(torque, ForceMode2D.Force);
        }

        public void AddTorque(float torque, ForceMode2D mode) {
            if (mode == ForceMode2D.Impulse) angularVelocity += torque / Inertia() * Mathf.Rad2Deg;
            else this.torque += torque;
        }

        // Rotational inertia: a disc of the body's mass, as wide as the body's first collider.
        internal float Inertia() {
            float r = 0.5f;
            Collider2D c = GetComponent<Collider2D>();
            if (c != null && c.enabled) {
                Shape2D s = c.WorldShape();
                r = Mathf.Max(s.max.x - s.min.x, s.max.y - s.min.y) * 0.5f;
            }
            return Mathf.Max(0.5f * bodyMass * r * r, 0.0001f);
        }

        // One fixed step of motion for a dynamic body.
        internal void Integrate(float dt) {
            if (!isKinematic) {
                velocity += (Physics2D.gravity * gravityScale + force / bodyMass) * dt;
                velocity *= 1f / (1f + drag * dt);
                angularVelocity += torque / Inertia() * Mathf.Rad2Deg * dt;
                angularVelocity *= 1f / (1f + angularDrag * dt);
                Vector3 p = transform.position;
                transform.position = new Vector3(p.x + velocity.x * dt, p.y + velocity.y * dt, p.z);
                if (angularVelocity != 0f) {
                    Vector3 e = transform.eulerAngles;
                    transform.eulerAngles = new Vector3(e.x, e.y, e.z + angularVelocity * dt);
                }
            }
            force = Vector2.zero;
            torque = 0f;
        }
    }
}
