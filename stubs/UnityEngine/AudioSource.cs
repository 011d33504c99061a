// Stand-in for UnityEngine.AudioSource (Unity engine is not available here): plays nothing, but keeps its state:
// a played clip counts as playing until its length has passed (unscaled time, as audio in Unity) or it is
// stopped; a looping one until stopped. `time` is the position in the clip.
namespace UnityEngine {
    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;

        bool playing;
        float startedAt;   // Time.unscaledTime at which position 0 was played
        float position;    // position while not playing

        float Length { get { return clip != null ? clip.length : 0f; } }

        // A clip that does not loop stops by itself at its end.
        void Settle() {
            if (playing && !loop && Time.unscaledTime - startedAt >= Length) {
                playing = false;
                position = 0f;
            }
        }

        public bool isPlaying {
            get { Settle(); return playing; }
        }

        public float time {
            get {
                Settle();
                if (!playing) return position;
                float t = Time.unscaledTime - startedAt;
                return loop && Length > 0f ? t % Length : t;
            }
            set {
                Settle();
                if (playing) startedAt = Time.unscaledTime - value;
                else position = value;
            }
        }

        // Starts from the position set while stopped (0 after Stop), or restarts a playing clip.
        public void Play() {
            Settle();
            startedAt = Time.unscaledTime - (playing ? 0f : position);
            playing = true;
            position = 0f;
        }

        public void Stop() {
            playing = false;
            position = 0f;
        }
    }
}
