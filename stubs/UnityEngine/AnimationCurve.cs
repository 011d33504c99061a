// Stand-in for UnityEngine.AnimationCurve (Unity engine is not available here): keys joined by cubic Hermite
// segments (each key's in/out tangent), clamped before the first key and after the last, as Unity evaluates them.
using System;

namespace UnityEngine {
    [Serializable]
    public class AnimationCurve {
        Keyframe[] list = new Keyframe[0];

        public AnimationCurve() {
        }

        public AnimationCurve(params Keyframe[] keys) {
            this.keys = keys;
        }

        // The keys, kept in time order.
        public Keyframe[] keys {
            get { return (Keyframe[])list.Clone(); }
            set {
                list = value == null ? new Keyframe[0] : (Keyframe[])value.Clone();
                Array.Sort(list, (a, b) => a.time.CompareTo(b.time));
            }
        }

        public float Evaluate(float time) {
            Keyframe[] keys = list;
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            Keyframe last = keys[keys.Length - 1];
            if (time >= last.time) return last.value;
            int i = 1;
            while (keys[i].time < time) i++;
            Keyframe k0 = keys[i - 1], k1 = keys[i];
            float dt = k1.time - k0.time;
            if (dt <= 0f) return k1.value;
            float t = (time - k0.time) / dt, t2 = t * t, t3 = t2 * t;
            float m0 = k0.outTangent * dt, m1 = k1.inTangent * dt;
            if (float.IsInfinity(m0) || float.IsInfinity(m1)) return k0.value;   // stepped key
            return (2f * t3 - 3f * t2 + 1f) * k0.value + (t3 - 2f * t2 + t) * m0
                 + (-2f * t3 + 3f * t2) * k1.value + (t3 - t2) * m1;
        }
    }
}
