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

        public bool isPlaying {
            get { return playing && (loop || Time.unscaledTime - startedAt < Length); }
        }

        public float time {
            get {
                if (!playing) return position;
                float t = Time.unscaledTime - startedAt;
                if (Length > 0f) t = loop ? t % Length : Mathf.Min(t, Length);
                return t;
            }
            set {
                if (playing) startedAt = Time.unscaledTime - value;
                else position = value;
            }
        }

        // Starts from the position set while stopped (0 after Stop), or restarts a playing clip.
        public void Play() {
            startedAt = Time.unscaledTime - (isPlaying ? 0f : position);
            playing = true;
            position = 0f;
        }

        public void Stop() {
            playing = false;
            position = 0f;
        }
    }
}
