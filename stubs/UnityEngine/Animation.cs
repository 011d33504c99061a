// Stand-in for UnityEngine.Animation (Unity engine is not available here): the legacy animation player; keeps
// its clips as AnimationStates (each with its own clock) and which ones play. A clip name the game asks for that
// was never added gets a blank state of that name, as the clips set in the editor are not written here.
using System.Collections.Generic;

namespace UnityEngine {
    public class Animation : Behaviour {
        public AnimationClip clip;
        public WrapMode wrapMode;

        readonly List<AnimationState> states = new List<AnimationState>();

        public AnimationState this[string name] {
            get { return State(name, true); }
        }

        public bool isPlaying {
            get {
                foreach (AnimationState s in states) if (s.enabled) return true;
                return false;
            }
        }

        AnimationState State(string name, bool create) {
            foreach (AnimationState s in states) if (s.name == name) return s;
            if (!create) return null;
            AnimationClip c = clip != null && clip.name == name ? clip : new AnimationClip { name = name };
            AnimationState st = new AnimationState { owner = this, name = name, clip = c };
            states.Add(st);
            return st;
        }

        public void AddClip(AnimationClip clip, string newName) {
            AnimationState s = State(newName, false);
            if (s == null) states.Add(new AnimationState { owner = this, name = newName, clip = clip });
            else s.clip = clip;
        }

        public AnimationClip GetClip(string name) {
            return State(name, true).clip;
        }

        // Plays the default clip (the state holding it, else one named after it).
        public bool Play() {
            if (clip == null) return false;
            foreach (AnimationState s in states) if (s.clip == clip) return Play(s.name);
            return Play(clip.name);
        }

        // Plays the named clip and stops the others: from its start, or from the time the game set on it while it
        // was stopped (as to play it backwards from its end).
        public bool Play(string animation) {
            AnimationState target = State(animation, true);
            foreach (AnimationState s in states) {
                if (s == target) continue;
                s.enabled = false;
                s.time = 0f;
            }
            if (!target.Stopped) target.time = 0f;
            target.enabled = true;
            return true;
        }

        public void Stop() {
            foreach (AnimationState s in states) {
                s.enabled = false;
                s.time = 0f;
            }
        }
    }
}
