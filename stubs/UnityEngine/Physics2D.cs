// Stand-in for UnityEngine.Physics2D (Unity engine is not available here): a plain 2D physics step run from
// Engine.FixedUpdateHook - moves the bodies, keeps the hinged ones on their pivots, applies area effectors,
// overlap-tests the enabled colliders of active objects, pushes solid overlaps apart, and sends
// OnTriggerEnter2D/Stay2D/Exit2D and OnCollisionEnter2D/Stay2D/Exit2D to the scripts of both objects (and of the
// rigidbody's object) as Unity does.
// Plus the queries the game calls (RaycastAll).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public static class Physics2D {
        public static Vector2 gravity = new Vector2(0f, -9.81f);

        static bool registered;

        // Contacts of the last step: pair -> was it a trigger contact.
        static Dictionary<Pair, bool> contacts = new Dictionary<Pair, bool>();

        internal static void Register() {
            if (registered) return;
            registered = true;
            Engine.FixedUpdateHook += Step;
        }

        // Every collider (point or ray query; a zero direction asks what contains the point), nearest first.
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction) {
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            bool point = direction.sqrMagnitude < 1e-12f;
            Vector2 dir = point ? Vector2.zero : direction.normalized;
            foreach (Collider2D c in LiveColliders()) {
                if (c.gameObject.layer == 2) continue;   // "Ignore Raycast"
                Shape2D s = c.WorldShape();
                float t;
                if (point) {
                    if (!Contains(s, origin)) continue;
                    t = 0f;
                } else if (!RayHit(s, origin, dir, out t)) continue;
                hits.Add(new RaycastHit2D { collider = c, distance = t });
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        // ---- the step ----

        struct Pair : IEquatable<Pair> {
            public Collider2D a, b;
            public Pair(Collider2D a, Collider2D b) { this.a = a; this.b = b; }
            public bool Equals(Pair o) { return ReferenceEquals(a, o.a) && ReferenceEquals(b, o.b); }
            public override bool Equals(object o) { return o is Pair && Equals((Pair)o); }
            public override int GetHashCode() {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(a) * 31
                    + System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(b);
            }
        }

        internal static bool IsLive(Collider2D c) {
            return c != null && c.enabled && c.gameObject.activeInHierarchy;
        }

        static List<Collider2D> LiveColliders() {
            List<Collider2D> list = new List<Collider2D>();
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
                if (IsLive(c)) list.Add(c);
            return list;
        }

        // The collider's rigidbody: on its object or the nearest parent (all active, as the collider is live).
        static Rigidbody2D BodyOf(Collider2D c) {
            for (Transform t = c.transform; t != null; t = t.parent) {
                Rigidbody2D rb = t.GetComponent<Rigidbody2D>();
                if (rb != null) return rb;
            }
            return null;
        }

        static bool Dynamic(Rigidbody2D rb) {
            return rb != null && !rb.isKinematic;
        }

        static void Step(float dt) {
            // Motion.
            foreach (Rigidbody2D rb in Object.FindObjectsOfType<Rigidbody2D>())
                if (rb.gameObject.activeInHierarchy) rb.Integrate(dt);
            // Hinges, each chain from its top down (scene order).
            foreach (HingeJoint2D j in Object.FindObjectsOfType<HingeJoint2D>())
                if (j.enabled && j.gameObject.activeInHierarchy) j.Solve();

            List<Collider2D> cols = LiveColliders();
            int n = cols.Count;
            Shape2D[] shapes = new Shape2D[n];
            Rigidbody2D[] bodies = new Rigidbody2D[n];
            int[] byX = new int[n];
            for (int i = 0; i < n; i++) {
                shapes[i] = cols[i].WorldShape();
                bodies[i] = BodyOf(cols[i]);
                byX[i] = i;
            }

            // Overlaps (sweep along x): every pair with at least one rigidbody, not on the same body.
            Array.Sort(byX, (x, y) => shapes[x].min.x.CompareTo(shapes[y].min.x));
            Dictionary<Pair, bool> now = new Dictionary<Pair, bool>();
            List<Pair> order = new List<Pair>();
            List<int> open = new List<int>();
            foreach (int j in byX) {
                Shape2D sb = shapes[j];
                open.RemoveAll(k => shapes[k].max.x < sb.min.x);
                foreach (int k in open) {
                    // each pair is kept in the same order every step (by instance id)
                    int i = cols[j].GetInstanceID() < cols[k].GetInstanceID() ? j : k, m = i == j ? k : j;
                    Rigidbody2D ra = bodies[i], rbm = bodies[m];
                    if ((ra == null && rbm == null) || ReferenceEquals(ra, rbm)) continue;
                    Shape2D sa = shapes[i], sm = shapes[m];
                    if (sa.max.y < sm.min.y || sm.max.y < sa.min.y || !Overlap(sa, sm)) continue;
                    bool trigger = cols[i].isTrigger || cols[m].isTrigger;
                    if (!trigger && !Dynamic(ra) && !Dynamic(rbm)) continue;   // kinematic/static pairs don't collide
                    Pair p = new Pair(cols[i], cols[m]);
                    now[p] = trigger;
                    order.Add(p);
                    if (!trigger) PushApart(sa, sm, ra, rbm);
                    ApplyEffector(cols[i], cols[m], ra, rbm);
                }
                open.Add(j);
            }

            // Messages: Exit for contacts gone (or changed kind), Enter for new ones, Stay for the rest.
            List<KeyValuePair<Pair, bool>> gone = new List<KeyValuePair<Pair, bool>>();
            foreach (KeyValuePair<Pair, bool> kv in contacts) {
                bool trig;
                if (!now.TryGetValue(kv.Key, out trig) || trig != kv.Value) gone.Add(kv);
            }
            Dictionary<Pair, bool> before = contacts;
            contacts = now;
            foreach (KeyValuePair<Pair, bool> kv in gone)
                Send(kv.Key, kv.Value ? "OnTriggerExit2D" : "OnCollisionExit2D", kv.Value);
            foreach (Pair p in order) {
                bool trig = now[p], was;
                bool stay = before.TryGetValue(p, out was) && was == trig;
                string msg = trig ? (stay ? "OnTriggerStay2D" : "OnTriggerEnter2D")
                                  : (stay ? "OnCollisionStay2D" : "OnCollisionEnter2D");
                Send(p, msg, trig);
            }
        }

        // Area effectors push the dynamic body that overlaps a collider of the effector's object.
        static void ApplyEffector(Collider2D a, Collider2D b, Rigidbody2D ra, Rigidbody2D rb) {
            AreaEffector2D ea = a.GetComponent<AreaEffector2D>(), eb = b.GetComponent<AreaEffector2D>();
            if (ea != null && ea.enabled && Dynamic(rb)) rb.force += ea.Force();
            if (eb != null && eb.enabled && Dynamic(ra)) ra.force += eb.Force();
        }

        // Solid overlap: move the dynamic body (or both, by mass) out along the separating direction and drop the
        // velocity into the contact.
        static void PushApart(Shape2D sa, Shape2D sb, Rigidbody2D ra, Rigidbody2D rb) {
            Vector2 normal; float depth;
            if (!Separation(sa, sb, out normal, out depth)) return;   // normal points from a to b
            bool da = Dynamic(ra), db = Dynamic(rb);
            float wa = da ? (db ? rb.mass / (ra.mass + rb.mass) : 1f) : 0f;
            float wb = db ? (da ? ra.mass / (ra.mass + rb.mass) : 1f) : 0f;
            if (da) {
                ra.position -= normal * depth * wa;
                float v = Vector2.Dot(ra.velocity, normal);
                if (v > 0f) ra.velocity -= normal * v;
            }
            if (db) {
                rb.position += normal * depth * wb;
                float v = Vector2.Dot(rb.velocity, normal);
                if (v < 0f) rb.velocity -= normal * v;
            }
        }

        // Sends the contact message to both sides: to the collider's object and, if different, its rigidbody's.
        static void Send(Pair p, string msg, bool trigger) {
            SendSide(p.a, p.b, msg, trigger);
            SendSide(p.b, p.a, msg, trigger);
        }

        static void SendSide(Collider2D self, Collider2D other, string msg, bool trigger) {
            if (self == null) return;   // destroyed
            object arg = trigger ? (object)other : new Collision2D { collider = other };
            GameObject go = self.gameObject;
            Deliver(go, msg, arg);
            Rigidbody2D rb = self.attachedRigidbody;
            if (rb != null && !ReferenceEquals(rb.gameObject, go)) Deliver(rb.gameObject, msg, arg);
        }

        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Calls the message on every script of the object (disabled ones too, as Unity does).
        static void Deliver(GameObject go, string msg, object arg) {
            if (go == null || !go.activeInHierarchy) return;
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) {
                if (mb == null) continue;
                MethodInfo m = Find(mb.GetType(), msg);
                if (m == null) continue;
                try {
                    m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { arg }, null);
                } catch (Exception e) {
                    Debug.LogException(e);   // as Unity: logged, the step goes on
                }
            }
        }

        static MethodInfo Find(Type t, string name) {
            MethodInfo m;
            if (methods.TryGetValue((t, name), out m)) return m;
            for (Type k = t; k != null && m == null; k = k.BaseType) {
                foreach (MethodInfo c in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    if (c.Name != name) continue;
                    ParameterInfo[] ps = c.GetParameters();
                    if (ps.Length == 0 || (ps.Length == 1 && (ps[0].ParameterType == typeof(Collider2D) || ps[0].ParameterType == typeof(Collision2D)))) {
                        m = c;
                        break;
                    }
                }
            }
            methods[(t, name)] = m;
            return m;
        }

        // ---- geometry ----

        internal static bool Overlap(Shape2D a, Shape2D b) {
            if (a.isCircle && b.isCircle)
                return (a.center - b.center).sqrMagnitude <= (a.radius + b.radius) * (a.radius + b.radius);
            if (a.isCircle) return CirclePolygon(a, b);
            if (b.isCircle) return CirclePolygon(b, a);
            if (a.points.Length == 0 || b.points.Length == 0) return false;
            // Polygons (convex or not): an edge crossing, or one holding a corner of the other.
            for (int i = 0; i < a.points.Length; i++) {
                Vector2 p1 = a.points[i], p2 = a.points[(i + 1) % a.points.Length];
                for (int j = 0; j < b.points.Length; j++)
                    if (SegmentsCross(p1, p2, b.points[j], b.points[(j + 1) % b.points.Length])) return true;
            }
            return InPolygon(a.points, b.points[0]) || InPolygon(b.points, a.points[0]);
        }

        static bool CirclePolygon(Shape2D c, Shape2D p) {
            if (p.points.Length == 0) return false;
            if (InPolygon(p.points, c.center)) return true;
            for (int i = 0; i < p.points.Length; i++) {
                Vector2 q = ClosestOnSegment(p.points[i], p.points[(i + 1) % p.points.Length], c.center);
                if ((q - c.center).sqrMagnitude <= c.radius * c.radius) return true;
            }
            return false;
        }

        static bool Contains(Shape2D s, Vector2 pt) {
            if (s.isCircle) return (pt - s.center).sqrMagnitude <= s.radius * s.radius;
            return s.points.Length > 0 && InPolygon(s.points, pt);
        }

        static float Cross(Vector2 a, Vector2 b) { return a.x * b.y - a.y * b.x; }

        static bool SegmentsCross(Vector2 p1, Vector2 p2, Vector2 q1, Vector2 q2) {
            float d1 = Cross(q2 - q1, p1 - q1), d2 = Cross(q2 - q1, p2 - q1);
            float d3 = Cross(p2 - p1, q1 - p1), d4 = Cross(p2 - p1, q2 - p1);
            return ((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0));
        }

        static bool InPolygon(Vector2[] poly, Vector2 pt) {
            bool inside = false;
            for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++) {
                if ((poly[i].y > pt.y) != (poly[j].y > pt.y) &&
                    pt.x < (poly[j].x - poly[i].x) * (pt.y - poly[i].y) / (poly[j].y - poly[i].y) + poly[i].x)
                    inside = !inside;
            }
            return inside;
        }

        static Vector2 ClosestOnSegment(Vector2 a, Vector2 b, Vector2 p) {
            Vector2 ab = b - a;
            float len = ab.sqrMagnitude;
            float t = len < 1e-12f ? 0f : Mathf.Clamp01(Vector2.Dot(p - a, ab) / len);
            return a + ab * t;
        }

        // Smallest push (normal from a to b, depth) that separates the two shapes; polygons are taken as convex.
        static bool Separation(Shape2D a, Shape2D b, out Vector2 normal, out float depth) {
            normal = Vector2.zero; depth = 0f;
            if (a.isCircle && b.isCircle) {
                Vector2 d = b.center - a.center;
                float dist = d.magnitude;
                normal = dist > 1e-6f ? d / dist : Vector2.up;
                depth = a.radius + b.radius - dist;
                return depth > 0f;
            }
            if (a.isCircle || b.isCircle) {
                bool flip = b.isCircle;
                Shape2D c = flip ? b : a, p = flip ? a : b;
                Vector2 best = c.center; float bestD = float.MaxValue;
                for (int i = 0; i < p.points.Length; i++) {
                    Vector2 q = ClosestOnSegment(p.points[i], p.points[(i + 1) % p.points.Length], c.center);
                    float dd = (q - c.center).sqrMagnitude;
                    if (dd < bestD) { bestD = dd; best = q; }
                }
                float dist = Mathf.Sqrt(bestD);
                bool inside = InPolygon(p.points, c.center);
                Vector2 dir = dist > 1e-6f ? (best - c.center) / dist : (p.center - c.center).normalized;
                if (inside) dir = -dir;   // centre inside: leave through the nearest edge
                // dir points from the circle to the polygon.
                depth = inside ? c.radius + dist : c.radius - dist;
                normal = flip ? -dir : dir;
                return depth > 0f;
            }
            depth = float.MaxValue;
            if (!Axes(a, b, ref normal, ref depth) || !Axes(b, a, ref normal, ref depth)) return false;
            if (Vector2.Dot(b.center - a.center, normal) < 0f) normal = -normal;
            return true;
        }

        static bool Axes(Shape2D a, Shape2D b, ref Vector2 normal, ref float depth) {
            for (int i = 0; i < a.points.Length; i++) {
                Vector2 e = a.points[(i + 1) % a.points.Length] - a.points[i];
                if (e.sqrMagnitude < 1e-12f) continue;
                Vector2 ax = new Vector2(-e.y, e.x).normalized;
                float amin, amax, bmin, bmax;
                Project(a.points, ax, out amin, out amax);
                Project(b.points, ax, out bmin, out bmax);
                float o = Mathf.Min(amax, bmax) - Mathf.Max(amin, bmin);
                if (o <= 0f) return false;
                if (o < depth) { depth = o; normal = ax; }
            }
            return true;
        }

        static void Project(Vector2[] pts, Vector2 ax, out float min, out float max) {
            min = float.MaxValue; max = float.MinValue;
            foreach (Vector2 p in pts) {
                float d = Vector2.Dot(p, ax);
                if (d < min) min = d;
                if (d > max) max = d;
            }
        }

        // Ray (unit direction, any length) against a shape: distance to the first point on or inside it.
        static bool RayHit(Shape2D s, Vector2 o, Vector2 d, out float t) {
            t = 0f;
            if (Contains(s, o)) return true;
            if (s.isCircle) {
                Vector2 m = o - s.center;
                float bq = Vector2.Dot(m, d), cq = m.sqrMagnitude - s.radius * s.radius;
                float disc = bq * bq - cq;
                if (disc < 0f) return false;
                t = -bq - Mathf.Sqrt(disc);
                return t >= 0f;
            }
            bool hit = false; float best = float.MaxValue;
            for (int i = 0; i < s.points.Length; i++) {
                Vector2 p = s.points[i], e = s.points[(i + 1) % s.points.Length] - p;
                float den = Cross(d, e);
                if (Mathf.Abs(den) < 1e-12f) continue;
                float tr = Cross(p - o, e) / den, u = Cross(p - o, d) / den;
                if (tr >= 0f && u >= 0f && u <= 1f && tr < best) { best = tr; hit = true; }
            }
            if (hit) t = best;
            return hit;
        }
    }
}
