// Stand-in for UnityEngine.AreaEffector2D (Unity engine is not available here): while enabled, pushes each dynamic
// body whose collider overlaps a collider of this object with forceMagnitude along forceAngle (degrees, relative
// to this object's rotation), each fixed step (done by Physics2D).
namespace UnityEngine {
    public class AreaEffector2D : Effector2D {
        public float forceAngle;
        public float forceMagnitude;

        static AreaEffector2D() { Physics2D.Register(); }

        internal Vector2 Force() {
            float a = (forceAngle + transform.eulerAngles.z) * Mathf.Deg2Rad;
            return new Vector2(Mathf.Cos(a), Mathf.Sin(a)) * forceMagnitude;
        }
    }
}
