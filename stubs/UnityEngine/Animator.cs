// Stand-in for UnityEngine.Animator (Unity engine is not available here): no state machine runs; it keeps its
// controller, speed, the state last played and the parameters set (triggers stay set, as nothing consumes them),
// so what the game reads back is what it set.
using System.Collections.Generic;

namespace UnityEngine {
    public class Animator : Behaviour {
        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1f;
        public float playbackTime;

        readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
        internal string stateName = "";

        // A stable id for a state or parameter name (FNV-1a of the characters).
        public static int StringToHash(string name) {
            unchecked {
                uint h = 2166136261;
                foreach (char c in name ?? "") h = (h ^ c) * 16777619;
                return (int)h;
            }
        }

        public void Play(string stateName) {
            this.stateName = stateName ?? "";
        }

        // Unity's old call to stop the animator's playback: forget the state played.
        public void Stop() {
            stateName = "";
        }

        public void SetTrigger(string name) { bools[StringToHash(name)] = true; }
        public void SetTrigger(int id) { bools[id] = true; }

        public void SetBool(string name, bool value) { bools[StringToHash(name)] = value; }

        public void SetFloat(string name, float value) { floats[StringToHash(name)] = value; }

        public float GetFloat(string name) {
            float v;
            return floats.TryGetValue(StringToHash(name), out v) ? v : 0f;
        }
    }
}
