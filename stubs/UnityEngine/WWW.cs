// Stand-in for UnityEngine.WWW (Unity engine is not available here): a real web request (GET, or a form POST),
// started when made. A coroutine that yields it resumes once the answer is in: the first wait blocks until then
// (up to a time limit), so it always takes one frame. `error` is null on success.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {
    public class WWW : CustomYieldInstruction {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        readonly Task<Result> task;

        class Result {
            public byte[] bytes = new byte[0];
            public string error;
        }

        public WWW(string url) {
            task = Task.Run(() => Fetch(url, null));
        }

        public WWW(string url, WWWForm form) {
            task = Task.Run(() => Fetch(url, form));
        }

        static async Task<Result> Fetch(string url, WWWForm form) {
            Result r = new Result();
            try {
                Uri uri = new Uri(url);
                if (uri.Scheme == "http" || uri.Scheme == "https") {
                    HttpResponseMessage res = form == null
                        ? await http.GetAsync(uri)
                        : await http.PostAsync(uri, new FormUrlEncodedContent(form.fields));
                    r.bytes = await res.Content.ReadAsByteArrayAsync();
                    if (!res.IsSuccessStatusCode) r.error = (int)res.StatusCode + " " + res.ReasonPhrase;
                } else if (uri.IsFile) {
                    r.bytes = File.ReadAllBytes(uri.LocalPath);
                } else {
#pragma warning disable SYSLIB0014
                    using (WebClient wc = new WebClient()) r.bytes = await wc.DownloadDataTaskAsync(uri);
#pragma warning restore SYSLIB0014
                }
            } catch (Exception e) {
                r.error = e.GetBaseException().Message;
            }
            return r;
        }

        Result Done {
            get {
                try { task.Wait(TimeSpan.FromSeconds(15)); } catch (Exception) { }
                return task.IsCompleted ? task.Result : new Result { error = "timed out" };
            }
        }

        public string error { get { return Done.error; } }
        public byte[] bytes { get { return Done.bytes; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(Done.bytes); } }

        // As a yield instruction: waits (blocking) for the answer, so the coroutine goes on at the next frame.
        public override bool keepWaiting {
            get { Result unused = Done; return false; }
        }
    }
}
