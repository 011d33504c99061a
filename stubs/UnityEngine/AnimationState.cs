// Stand-in for UnityEngine.AnimationState (Unity engine is not available here): one clip of a legacy Animation
// with its own clock: while enabled its time runs with the game time times `speed`; a clip that does not loop
// stops at its length, or at 0 played backwards (a blank clip's length is 0). Serializable so a copied Animation
// gets its own states.
using System;

namespace UnityEngine {
    [Serializable]
    public class AnimationState {
        internal Animation owner;
        public AnimationClip clip { get; internal set; }
        public string name { get; internal set; }

        bool on;
        float speedValue = 1f;
        float baseTime;    // time at baseClock
        float baseClock;   // Time.time when baseTime was set
        WrapMode? wrap;

        public float length { get { return clip != null ? clip.length : 0f; } }

        public WrapMode wrapMode {
            get {
                if (wrap.HasValue) return wrap.Value;
                if (clip != null && clip.wrapMode != WrapMode.Default) return clip.wrapMode;
                return owner != null ? owner.wrapMode : WrapMode.Default;
            }
            set { wrap = value; }
        }

        bool Loops { get { WrapMode w = wrapMode; return w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever; } }

        float Raw {
            get { return on ? baseTime + Mathf.Max(0f, Time.time - baseClock) * speedValue : baseTime; }
        }

        // A clip that does not loop runs out at its end, or at its start when played backwards (speed below 0).
        bool Finished { get { return on && !Loops && (speedValue > 0f ? Raw >= length : speedValue < 0f && Raw <= 0f); } }

        // Not started (or stopped): a Play goes on from the time it has, which the game may have set.
        internal bool Stopped { get { return !on; } }

        // Playing (a once-clip that has reached its end is no longer).
        public bool enabled {
            get { return on && !Finished; }
            set { Rebase(); on = value; }
        }

        public float speed {
            get { return speedValue; }
            set { Rebase(); speedValue = value; }
        }

        public float time {
            get { float t = Raw; return Loops ? t : Mathf.Clamp(t, 0f, length); }
            set { baseTime = value; baseClock = Time.time; }
        }

        public float normalizedTime {
            get { return length > 0f ? time / length : 0f; }
            set { time = value * length; }
        }

        void Rebase() {
            if (Finished) { on = false; baseTime = 0f; }
            else baseTime = Raw;
            baseClock = Time.time;
        }
    }
}
