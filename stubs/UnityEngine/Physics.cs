// Stand-in for UnityEngine.Physics (Unity engine is not available here): ray queries against the enabled 3D
// colliders of active objects (the game hit-tests its UI this way); the "Ignore Raycast" layer is skipped.
using System.Collections.Generic;

namespace UnityEngine {
    public static class Physics {
        public static RaycastHit[] RaycastAll(Ray ray) {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>()) {
                if (!c.enabled || !c.gameObject.activeInHierarchy || c.gameObject.layer == 2) continue;
                float d;
                if (c.RayHit(ray, out d)) hits.Add(new RaycastHit { collider = c, distance = d });
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        // The nearest hit.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
            RaycastHit[] hits = RaycastAll(ray);
            hitInfo = hits.Length > 0 ? hits[0] : default(RaycastHit);
            return hits.Length > 0;
        }
    }
}
