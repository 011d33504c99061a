// Stand-in for UnityEngine.BoxCollider (Unity engine is not available here): a box of `size` around `center`
// in the object's local space, hit by Physics rays.
namespace UnityEngine {
    public class BoxCollider : Collider {
        public Vector3 center;
        public Vector3 size = new Vector3(1f, 1f, 1f);

        internal override bool RayHit(Ray ray, out float distance) {
            distance = 0f;
            // Ray into local space (slab test against the local box).
            Vector3 o = transform.InverseTransformPoint(ray.origin);
            Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
            Vector3 lo = center - size * 0.5f, hi = center + size * 0.5f;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, min = { lo.x, lo.y, lo.z }, max = { hi.x, hi.y, hi.z };
            float t0 = float.MinValue, t1 = float.MaxValue;
            for (int i = 0; i < 3; i++) {
                if (Mathf.Abs(ds[i]) < 1e-9f) {
                    if (os[i] < min[i] || os[i] > max[i]) return false;
                    continue;
                }
                float a = (min[i] - os[i]) / ds[i], b = (max[i] - os[i]) / ds[i];
                if (a > b) { float s = a; a = b; b = s; }
                t0 = Mathf.Max(t0, a);
                t1 = Mathf.Min(t1, b);
                if (t0 > t1) return false;
            }
            if (t1 < 0f) return false;
            float t = Mathf.Max(t0, 0f);   // t is in units of the world direction (unit length)
            distance = t;
            return true;
        }
    }
}
