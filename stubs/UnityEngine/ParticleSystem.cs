// Stand-in for UnityEngine.ParticleSystem (Unity engine is not available here): shows no particles; keeps its
// settings and whether it plays. Like Unity's default it plays from the start and loops; one that does not loop
// stops playing `duration` seconds (game time times playbackSpeed) after it started.
namespace UnityEngine {
    public class ParticleSystem : Component {
        public float emissionRate = 10f;
        public int maxParticles = 1000;
        public Color startColor = Color.white;
        public bool loop = true;
        public float duration = 5f;

        bool playing = true, started;
        float speed = 1f, baseTime, baseClock;

        float Elapsed {
            get {
                if (!started) { started = true; baseClock = Time.time; }   // played on awake: counted from first look
                return playing ? baseTime + Mathf.Max(0f, Time.time - baseClock) * speed : baseTime;
            }
        }

        void Rebase() {
            baseTime = Elapsed;
            baseClock = Time.time;
        }

        public float playbackSpeed {
            get { return speed; }
            set { Rebase(); speed = value; }
        }

        public bool isPlaying {
            get { return playing && (loop || Elapsed < duration); }
        }

        // Seconds into the current cycle.
        public float time {
            get { float t = Elapsed; return loop && duration > 0f ? t % duration : Mathf.Min(t, duration); }
            set { started = true; baseTime = value; baseClock = Time.time; }
        }

        // Starts (again from 0 if it had stopped or run out).
        public void Play() {
            if (!isPlaying) time = 0f;
            playing = true;
        }

        public void Stop() {
            playing = false;
            time = 0f;
        }
    }
}
