// Stand-in for Unity's main-thread SynchronizationContext (Unity engine is not available here): work posted to it
// from another thread (an async completion such as WebClient's DownloadFileCompleted) runs on the main thread, in
// the frame loop after Update.
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine {
    internal sealed class UnitySynchronizationContext : SynchronizationContext {
        readonly Queue<KeyValuePair<SendOrPostCallback, object>> posted = new Queue<KeyValuePair<SendOrPostCallback, object>>();

        public override void Post(SendOrPostCallback d, object state) {
            lock (posted) posted.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
        }

        // Runs the work posted so far (work it posts waits for the next frame).
        internal void Exec() {
            KeyValuePair<SendOrPostCallback, object>[] work;
            lock (posted) {
                work = posted.ToArray();
                posted.Clear();
            }
            foreach (var w in work) w.Key(w.Value);
        }

        internal void Clear() {
            lock (posted) posted.Clear();
        }
    }
}
