// Stand-in for the Unity engine's player loop (Unity engine is not available here): the host API (scene and prefab
// tables, frame stepping, input, output) and the lifecycle machinery behind GameObject/Component/MonoBehaviour.
// Messages (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationFocus) are
// called by reflection, public or private, on any component that declares them (stand-in components too).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
    public static class Engine {
        // ---------------- host API ----------------
        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static Dictionary<string, Func<GameObject>> Prefabs = new Dictionary<string, Func<GameObject>>();
        /// <summary>
        /// Text resources are read from files under this folder when loaded (see LoadText), whereas
        /// Unity packs Resources into the build.
        /// </summary>
        public static string ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static Action<float> FixedUpdateHook;
        public static Action<string> Output = Console.WriteLine;
        public static List<string> OpenedUrls = new List<string>();
        public static bool QuitRequested;
        public static string CurrentScene;

        static string persistentPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");
        public static string PersistentDataPath {
            get { return persistentPath; }
            // This path can be set, and setting it reloads PlayerPrefs; Unity's
            // Application.persistentDataPath is read-only.
            set { persistentPath = value; PlayerPrefs.Load(); }
        }

        static int buildDepth, assetDepth;
        static bool manualBuilding;
        // True while a scene or prefab builder runs: Awake/OnEnable wait until the build is over.
        public static bool Building {
            get { return buildDepth > 0 || assetDepth > 0 || manualBuilding; }
            set {
                manualBuilding = value;
                if (!value && buildDepth == 0 && assetDepth == 0) ActivateScene();
            }
        }

        // Runs a builder with Awake/OnEnable deferred, then wakes every active object it made.
        public static void Build(Action builder) {
            buildDepth++;
            try { builder(); } finally { buildDepth--; }
            if (!Building) ActivateScene();
        }

        static readonly UnitySynchronizationContext mainContext = new UnitySynchronizationContext();

        public static void Step(float dt) {
            if (System.Threading.SynchronizationContext.Current != mainContext)
                System.Threading.SynchronizationContext.SetSynchronizationContext(mainContext);
            Time.frameCount++;
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += dt;
            // Real time here advances by the stepped dt, not by the wall clock as in Unity. So
            // WaitForSecondsRealtime follows Step calls and ignores timeScale.
            Time.realtimeSinceStartup += dt;
            Time.timeSinceLevelLoad += Time.deltaTime;
            InputEdges();

            StartPass();
            fixedAcc += Time.deltaTime;
            float frameDelta = Time.deltaTime;
            // This loop runs as many fixed steps as the accumulator holds, with no cap, and
            // deltaTime above is not clamped either; Unity limits both through
            // Time.maximumDeltaTime. The 1E-6 slack keeps float drift from losing a step. For
            // example, with dt 1/60 and fixedDeltaTime 0.02, the first frame leaves 0.0167 and
            // runs no step; the second reaches 0.0333, runs one step and keeps 0.0133.
            while (Time.timeScale > 0f && fixedAcc >= Time.fixedDeltaTime - 1E-6f) {
                fixedAcc -= Time.fixedDeltaTime;
                // Only deltaTime switches to the fixed step here; Time.time keeps the frame's
                // value during FixedUpdate. Unity returns Time.fixedTime there instead.
                Time.deltaTime = Time.fixedDeltaTime;
                CallAll(FIXED, true);
                FixedUpdateHook?.Invoke(Time.fixedDeltaTime);
                ResumeRoutines(Phase.Fixed);
            }
            Time.deltaTime = frameDelta;

            CallAll(UPDATE, true);
            RunInvokes();
            mainContext.Exec();
            ResumeRoutines(Phase.Update);
            CallAll(LATE, false);
            ResumeRoutines(Phase.EndOfFrame);
            RunDestroyQueue();
            if (pendingScene != null) DoLoadScene();
        }

        public static void Run(float seconds) {
            int n = Math.Max(1, (int)Math.Round(seconds * 60f));
            for (int i = 0; i < n; i++) Step(1f / 60f);
        }

        // ---- input from the host ----
        static bool pendHeld, releaseAfterFrame;
        static Vector2 pendPos;
        static readonly HashSet<KeyCode> pendKeys = new HashSet<KeyCode>();

        public static void Touch(Vector2 screenPos) { pendPos = screenPos; pendHeld = true; releaseAfterFrame = false; }
        public static void Release() {
            if (pendHeld && !Input.held) releaseAfterFrame = true; // a tap not yet seen by a frame: down first
            else pendHeld = false;
        }
        /// <summary>
        /// A key given here counts as held and down for the next frame only. It reads as up the
        /// frame after, because InputEdges rebuilds the held set from pendKeys every frame; in
        /// Unity a key stays held until it is released.
        /// </summary>
        public static void Key(KeyCode key) { pendKeys.Add(key); }

        static void InputEdges() {
            bool prev = Input.held;
            Input.lastPos = Input.pos;
            if (pendHeld) Input.pos = pendPos;
            Input.held = pendHeld;
            Input.down = pendHeld && !prev;
            Input.up = !pendHeld && prev;
            if (Input.down) Input.lastPos = Input.pos;
            Input.phase = Input.down ? TouchPhase.Began : Input.up ? TouchPhase.Ended
                : (Input.pos != Input.lastPos ? TouchPhase.Moved : TouchPhase.Stationary);
            if (releaseAfterFrame) { pendHeld = false; releaseAfterFrame = false; }
            Input.keysUp.Clear();
            Input.keysUp.UnionWith(Input.keysHeld);
            Input.keysHeld.Clear(); Input.keysDown.Clear();
            Input.keysHeld.UnionWith(pendKeys);
            Input.keysDown.UnionWith(pendKeys);
            Input.keysUp.ExceptWith(pendKeys);
            pendKeys.Clear();
        }

        // Sends OnApplicationFocus(focus) to every active object, as Unity does when the app gains or loses focus.
        public static void SendApplicationFocus(bool focus) {
            foreach (Component c in LiveComponents())
                if (c.awoken && c.go.activeInHierarchy) Call(c, "OnApplicationFocus", focus);
        }

        // Destroys everything (DontDestroyOnLoad objects too), forgets cached prefabs and pending work, sets the clock
        // back to 0 and reloads PlayerPrefs from the persistent data path. For tests.
        public static void Reset() {
            foreach (GameObject g in objects.ToArray())
                if (g.tr.par == null) DestroyNow(g);
            objects.Clear();
            byTag.Clear();
            routines.Clear(); invokes.Clear(); destroyQueue.Clear(); ticking.Clear();
            prefabCache.Clear(); assetCache.Clear();
            pendingScene = null; pendingOps.Clear(); mainContext.Clear();
            CurrentScene = null;
            buildDepth = assetDepth = 0; manualBuilding = false;
            Time.deltaTime = Time.unscaledDeltaTime = Time.time = Time.unscaledTime = 0f;
            Time.realtimeSinceStartup = Time.timeSinceLevelLoad = 0f;
            Time.frameCount = 0; Time.timeScale = 1f; Time.fixedDeltaTime = 0.02f;
            fixedAcc = 0f;
            Input.Clear(); pendHeld = releaseAfterFrame = false; pendKeys.Clear();
            OpenedUrls.Clear(); QuitRequested = false;
            PlayerPrefs.Load();
        }

        internal static void Print(string s) { Output?.Invoke(s); }

        // ---------------- objects ----------------
        static readonly List<GameObject> objects = new List<GameObject>();
        static float fixedAcc;

        internal static void Register(GameObject g) {
            if (assetDepth > 0) { g.isAsset = true; return; }
            objects.Add(g);
        }

        // The scene's objects in order of creation (read only; destroyed ones leave it at once).
        internal static List<GameObject> SceneObjects() { return objects; }

        // Scene objects by tag (other than "Untagged"), for the frequent FindGameObjectWithTag.
        static readonly Dictionary<string, List<GameObject>> byTag = new Dictionary<string, List<GameObject>>();
        static readonly List<GameObject> none = new List<GameObject>();

        internal static List<GameObject> Tagged(string tag) {
            return tag != null && byTag.TryGetValue(tag, out List<GameObject> l) ? l : none;
        }
        internal static void TagChanged(GameObject g, string old) {
            if (g.isAsset || g.destroyed) return;
            if (old != "Untagged" && byTag.TryGetValue(old, out List<GameObject> l)) l.Remove(g);
            if (g.tag == "Untagged") return;
            if (!byTag.TryGetValue(g.tag, out l)) byTag[g.tag] = l = new List<GameObject>();
            l.Add(g);
        }

        static List<Component> LiveComponents() {
            var r = new List<Component>();
            foreach (GameObject g in objects)
                if (!g.destroyed) foreach (Component c in g.comps) if (!c.destroyed) r.Add(c);
            return r;
        }

        internal static List<Object> FindAll(Type type) {
            var r = new List<Object>();
            foreach (GameObject g in objects) {
                if (g.destroyed || !g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) r.Add(g);
                foreach (Component c in g.comps) if (!c.destroyed && type.IsInstanceOfType(c)) r.Add(c);
            }
            return r;
        }

        static bool Live(GameObject g) { return g != null && !g.destroyed && !g.isAsset; }

        // Awake (once) and OnEnable for the components of an active object and its active children.
        static void Activate(GameObject g) {
            if (!Live(g) || !g.activeInHierarchy) return;
            foreach (Component c in g.comps.ToArray()) {
                if (c.destroyed || !g.activeInHierarchy) continue;
                if (!c.awoken) Awaken(c);
                if (!c.enableSent && !c.destroyed && g.activeInHierarchy && Enabled(c)) { c.enableSent = true; Call(c, "OnEnable", null); }
            }
            foreach (Transform k in g.tr.kids.ToArray()) Activate(k.go);
        }

        static void Deactivate(GameObject g) {
            if (!Live(g)) return;
            foreach (Component c in g.comps.ToArray())
                if (c.enableSent) { c.enableSent = false; Call(c, "OnDisable", null); }
            StopRoutinesOf(g);
            foreach (Transform k in g.tr.kids.ToArray())
                if (k.go.activeSelfRaw) Deactivate(k.go);
        }

        static bool Enabled(Component c) { return !(c is Behaviour b) || b.m_enabled; }

        static void ActivateScene() {
            foreach (GameObject g in objects.ToArray())
                if (g.tr.par == null) Activate(g);
        }

        internal static void ActiveChanged(GameObject g, bool was) {
            if (!Live(g) || Building) return;
            bool now = g.activeInHierarchy;
            if (now && !was) Activate(g);
            else if (!now && was) Deactivate(g);
        }

        internal static void ComponentAdded(Component c) {
            if (!Live(c.go) || Building || !c.go.activeInHierarchy) return;
            Awaken(c);
            if (!c.destroyed && !c.enableSent && Enabled(c) && c.go.activeInHierarchy) { c.enableSent = true; Call(c, "OnEnable", null); }
        }

        internal static void EnabledChanged(Behaviour b) {
            if (!Live(b.go) || !b.awoken || !b.go.activeInHierarchy) return;
            if (b.m_enabled && !b.enableSent) { b.enableSent = true; Call(b, "OnEnable", null); }
            else if (!b.m_enabled && b.enableSent) { b.enableSent = false; Call(b, "OnDisable", null); }
        }

        internal static void AfterInstantiate(GameObject root) {
            if (Building) return;
            Activate(root);
        }

        // ---- destroy ----
        struct Pending { public Object obj; public float at; }
        static readonly List<Pending> destroyQueue = new List<Pending>();

        internal static void QueueDestroy(Object obj, float t) {
            destroyQueue.Add(new Pending { obj = obj, at = Time.time + t });
        }

        static void RunDestroyQueue() {
            if (destroyQueue.Count == 0) return;
            var due = new List<Object>();
            for (int i = 0; i < destroyQueue.Count; i++)
                if (destroyQueue[i].at <= Time.time + 1E-6f) { due.Add(destroyQueue[i].obj); destroyQueue.RemoveAt(i); i--; }
            foreach (Object o in due) DestroyNow(o);
        }

        internal static void DestroyNow(Object obj) {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject g) {
                bool live = Live(g) && g.activeInHierarchy;
                if (live) SendDisable(g);
                SendDestroy(g);
                if (g.tr.par != null) g.tr.par.kids.Remove(g.tr);
                g.tr.par = null;
                MarkDestroyed(g);
            } else if (obj is Transform) {
                Debug.LogError("Destroying the transform component is not permitted.");
            } else if (obj is Component c) {
                if (c.enableSent) { c.enableSent = false; Call(c, "OnDisable", null); }
                if (c.awoken) Call(c, "OnDestroy", null);
                c.go?.comps.Remove(c);
                c.destroyed = true;
                StopRoutines(c as MonoBehaviour, r => true);
                invokes.RemoveAll(iv => iv.owner == c);
            } else {
                obj.destroyed = true;
            }
        }

        static void SendDisable(GameObject g) {
            foreach (Component c in g.comps.ToArray())
                if (c.enableSent) { c.enableSent = false; Call(c, "OnDisable", null); }
            foreach (Transform k in g.tr.kids.ToArray()) SendDisable(k.go);
        }
        static void SendDestroy(GameObject g) {
            foreach (Component c in g.comps.ToArray())
                if (c.awoken) { c.awoken = false; Call(c, "OnDestroy", null); }
            foreach (Transform k in g.tr.kids.ToArray()) SendDestroy(k.go);
        }
        static void MarkDestroyed(GameObject g) {
            g.destroyed = true;
            objects.Remove(g);
            if (g.tag != "Untagged" && byTag.TryGetValue(g.tag, out List<GameObject> tl)) tl.Remove(g);
            foreach (Component c in g.comps) {
                c.destroyed = true;
                invokes.RemoveAll(iv => iv.owner == c);
            }
            StopRoutinesOf(g);
            foreach (Transform k in g.tr.kids.ToArray()) MarkDestroyed(k.go);
        }

        // ---------------- messages by reflection ----------------
        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

        // All instance methods of that name on the type and its bases (private ones of base classes too),
        // most derived first.
        static MethodInfo[] Methods(Type type, string name) {
            if (methodCache.TryGetValue((type, name), out MethodInfo[] ms)) return ms;
            var list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component)
                 && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.IsGenericMethodDefinition) list.Add(m);
            ms = list.ToArray();
            methodCache[(type, name)] = ms;
            return ms;
        }

        static MethodInfo Pick(Type type, string name, object arg, bool hasArg) {
            MethodInfo zero = null;
            foreach (MethodInfo m in Methods(type, name)) {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && hasArg && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) return m;
                if (ps.Length == 0 && zero == null) zero = m;
            }
            if (zero != null) return zero;
            if (!hasArg) foreach (MethodInfo m in Methods(type, name)) {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && ps[0].IsOptional) return m;
            }
            return null;
        }

        // Compiled callers for parameterless messages (Update etc. run every frame; reflection Invoke is slow).
        static readonly Dictionary<MethodInfo, Func<object, object>> callers = new Dictionary<MethodInfo, Func<object, object>>();

        static Func<object, object> Caller(MethodInfo m) {
            if (callers.TryGetValue(m, out Func<object, object> f)) return f;
            var p = System.Linq.Expressions.Expression.Parameter(typeof(object), "o");
            System.Linq.Expressions.Expression call = System.Linq.Expressions.Expression.Call(
                System.Linq.Expressions.Expression.Convert(p, m.DeclaringType), m);
            System.Linq.Expressions.Expression body = m.ReturnType == typeof(void)
                ? (System.Linq.Expressions.Expression)System.Linq.Expressions.Expression.Block(call, System.Linq.Expressions.Expression.Constant(null))
                : System.Linq.Expressions.Expression.Convert(call, typeof(object));
            f = System.Linq.Expressions.Expression.Lambda<Func<object, object>>(body, p).Compile();
            callers[m] = f;
            return f;
        }

        static object Invoke(MethodInfo m, object target, object arg) {
            ParameterInfo[] ps = m.GetParameters();
            if (ps.Length == 0 && !m.DeclaringType.IsGenericTypeDefinition) {
                try { return Caller(m)(target); } catch (Exception e) { Debug.LogException(e); return null; }
            }
            object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].IsOptional ? ps[0].DefaultValue : DefaultOf(ps[0].ParameterType)) };
            try {
                return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            } catch (Exception e) {
                Debug.LogException(e);
                return null;
            }
        }
        static object DefaultOf(Type t) { return t.IsValueType ? Activator.CreateInstance(t) : null; }

        // Calls a lifecycle message if the component declares it; an IEnumerator Start runs as a coroutine.
        static void Call(Component c, string name, object arg) {
            MethodInfo m = Pick(c.GetType(), name, arg, arg != null);
            if (m == null) return;
            object r = Invoke(m, c, arg);
            if (r is IEnumerator e && c is MonoBehaviour mb && !c.destroyed) StartRoutine(mb, e, null);
        }

        internal static bool SendTo(GameObject g, string name, object arg) {
            bool any = false;
            foreach (Component c in g.comps.ToArray()) {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                MethodInfo m = Pick(c.GetType(), name, arg, true);
                if (m == null) continue;
                any = true;
                object r = Invoke(m, c, arg);
                if (r is IEnumerator e && !c.destroyed && g.activeInHierarchy) StartRoutine((MonoBehaviour)c, e, name);
            }
            return any;
        }

        internal static IEnumerator CallForRoutine(MonoBehaviour mb, string name, object arg) {
            MethodInfo m = Pick(mb.GetType(), name, arg, arg != null);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) return null;
            return Invoke(m, mb, arg) as IEnumerator;
        }

        // Components whose type has a frame message (Start, Update, FixedUpdate, LateUpdate), in order of Awake.
        static readonly List<Component> ticking = new List<Component>();
        static readonly Dictionary<Type, MethodInfo[]> frameMsgs = new Dictionary<Type, MethodInfo[]>();
        const int START = 0, UPDATE = 1, FIXED = 2, LATE = 3;

        static MethodInfo[] FrameMsgs(Type t) {
            if (frameMsgs.TryGetValue(t, out MethodInfo[] ms)) return ms;
            ms = new[] { Pick(t, "Start", null, false), Pick(t, "Update", null, false), Pick(t, "FixedUpdate", null, false), Pick(t, "LateUpdate", null, false) };
            if (ms[0] == null && ms[1] == null && ms[2] == null && ms[3] == null) ms = null;
            frameMsgs[t] = ms;
            return ms;
        }

        static void Awaken(Component c) {
            c.awoken = true;
            if (FrameMsgs(c.GetType()) != null) ticking.Add(c);
            Call(c, "Awake", null);
        }

        static Component[] Ticking() {
            ticking.RemoveAll(c => c.destroyed);
            return ticking.ToArray();
        }

        static void RunStart(Component c) {
            c.started = true;
            MethodInfo m = FrameMsgs(c.GetType())[START];
            if (m == null) return;
            object r = Invoke(m, c, null);
            if (r is IEnumerator e && c is MonoBehaviour mb && !c.destroyed) StartRoutine(mb, e, null);
        }

        static void StartPass() {
            foreach (Component c in Ticking())
                if (c.awoken && c.enableSent && !c.started && !c.destroyed && c.go.activeInHierarchy) RunStart(c);
        }

        static void CallAll(int which, bool startFirst) {
            foreach (Component c in Ticking()) {
                if (c.destroyed || !c.enableSent || !c.go.activeInHierarchy) continue;
                if (!c.started) {
                    if (!startFirst) continue;
                    RunStart(c);
                    if (c.destroyed || !c.enableSent || !c.go.activeInHierarchy) continue;
                }
                MethodInfo m = FrameMsgs(c.GetType())[which];
                if (m != null) Invoke(m, c, null);
            }
        }

        // ---------------- coroutines ----------------
        enum Phase { Fixed, Update, EndOfFrame }
        static readonly List<Coroutine> routines = new List<Coroutine>();

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name) {
            if (routine == null) return null;
            if (owner.go == null || owner.destroyed || !owner.go.activeInHierarchy || owner.go.isAsset) {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine, methodName = name };
            co.stack.Push(routine);
            routines.Add(co);
            Advance(co);
            return co;
        }

        // Runs the coroutine until its next wait (nested enumerators run inline).
        static void Advance(Coroutine co) {
            while (!co.done) {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); } catch (Exception e) { Debug.LogException(e); Finish(co); return; }
                if (co.done) return;
                if (!more) {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                object y = top.Current;
                co.waitFrame = Time.frameCount;
                co.waitFor = y;
                if (y is WaitForSeconds ws) co.resumeAt = Time.time + ws.m_Seconds;
                else if (y is WaitForSecondsRealtime wr) co.resumeAt = Time.realtimeSinceStartup + wr.m_Seconds;
                else if (y is IEnumerator e && !(y is CustomYieldInstruction)) { co.stack.Push(e); continue; }
                return;
            }
        }

        static void Finish(Coroutine co) { co.done = true; routines.Remove(co); }

        static bool Ready(Coroutine co, Phase phase) {
            object y = co.waitFor;
            if (y is WaitForEndOfFrame) return phase == Phase.EndOfFrame;
            if (y is WaitForFixedUpdate) return phase == Phase.Fixed;
            if (phase != Phase.Update || Time.frameCount <= co.waitFrame) return false;
            if (y is WaitForSeconds) return Time.time >= co.resumeAt - 1E-5f;
            if (y is WaitForSecondsRealtime) return Time.realtimeSinceStartup >= co.resumeAt - 1E-5f;
            if (y is Coroutine c) return c.done;
            if (y is AsyncOperation op) return op.isDone;
            if (y is CustomYieldInstruction cy) return !cy.keepWaiting;
            return true;
        }

        static void ResumeRoutines(Phase phase) {
            foreach (Coroutine co in routines.ToArray()) {
                if (co.done) continue;
                if (co.owner.destroyed || co.owner.go == null || !co.owner.go.activeInHierarchy) { Finish(co); continue; }
                if (Ready(co, phase)) Advance(co);
            }
        }

        internal static void StopRoutines(MonoBehaviour owner, Predicate<Coroutine> which) {
            if (owner == null) return;
            foreach (Coroutine co in routines.ToArray())
                if (co.owner == owner && which(co)) Finish(co);
        }

        static void StopRoutinesOf(GameObject g) {
            foreach (Coroutine co in routines.ToArray())
                if (co.owner.go == g) Finish(co);
        }

        // ---------------- Invoke ----------------
        class PendingInvoke { public MonoBehaviour owner; public string name; public float at, rate; }
        static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();

        internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate) {
            invokes.Add(new PendingInvoke { owner = owner, name = name, at = Time.time + time, rate = rate });
        }
        internal static void CancelInvokes(MonoBehaviour owner, string name) {
            invokes.RemoveAll(i => i.owner == owner && (name == null || i.name == name));
        }
        internal static bool HasInvoke(MonoBehaviour owner, string name) {
            return invokes.Exists(i => i.owner == owner && (name == null || i.name == name));
        }
        static void RunInvokes() {
            foreach (PendingInvoke iv in invokes.ToArray()) {
                if (!invokes.Contains(iv) || Time.time < iv.at - 1E-5f) continue;
                if (iv.owner.destroyed) { invokes.Remove(iv); continue; }
                if (iv.rate > 0f) iv.at += iv.rate; else invokes.Remove(iv);
                MethodInfo m = Pick(iv.owner.GetType(), iv.name, null, false);
                if (m == null) Debug.LogError("Trying to Invoke method: " + iv.owner.GetType().Name + "." + iv.name + " couldn't be called.");
                else Invoke(m, iv.owner, null);
            }
        }

        // ---------------- resources ----------------
        static readonly Dictionary<string, GameObject> prefabCache = new Dictionary<string, GameObject>();
        static readonly Dictionary<(string, Type), Object> assetCache = new Dictionary<(string, Type), Object>();

        internal static GameObject LoadPrefab(string path) {
            if (prefabCache.TryGetValue(path, out GameObject cached) && !Object.IsNull(cached)) return cached;
            Func<GameObject> builder;
            if (!Prefabs.TryGetValue(path, out builder)) {
                string key = null;
                foreach (string k in Prefabs.Keys) if (string.Equals(k, path, StringComparison.OrdinalIgnoreCase)) { key = k; break; }
                if (key == null) return null;
                builder = Prefabs[key];
            }
            GameObject g;
            assetDepth++;
            try { g = builder(); } finally { assetDepth--; }
            if (g == null) return null;
            g.name = path.Substring(path.LastIndexOf('/') + 1);
            prefabCache[path] = g;
            return g;
        }

        internal static TextAsset LoadText(string path) {
            if (assetCache.TryGetValue((path, typeof(TextAsset)), out Object o) && !Object.IsNull(o)) return (TextAsset)o;
            string dir = Path.Combine(ResourcesRoot, Path.GetDirectoryName(path) ?? "");
            string file = Path.GetFileName(path);
            if (!Directory.Exists(dir)) return null;
            var files = new List<string>(Directory.GetFiles(dir));
            files.Sort(StringComparer.Ordinal);
            foreach (string f in files) {
                if (f.EndsWith(".meta")) continue;
                if (string.Equals(Path.GetFileNameWithoutExtension(f), file, StringComparison.OrdinalIgnoreCase)) {
                    var t = new TextAsset(File.ReadAllBytes(f)) { name = file };
                    assetCache[(path, typeof(TextAsset))] = t;
                    return t;
                }
            }
            return null;
        }

        // A blank asset of the asked type (art is not available): a component on a prefab-like object, or a plain object.
        internal static Object Placeholder(string path, Type type) {
            if (assetCache.TryGetValue((path, type), out Object o) && !Object.IsNull(o)) return o;
            string n = path.Substring(path.LastIndexOf('/') + 1);
            if (typeof(Component).IsAssignableFrom(type)) {
                assetDepth++;
                try {
                    var g = new GameObject(n);
                    o = g.AddComponent(type);
                } finally { assetDepth--; }
            } else {
                ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                o = ctor != null ? (Object)ctor.Invoke(null) : (Object)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                o.name = n;
            }
            assetCache[(path, type)] = o;
            return o;
        }

        // ---------------- scenes ----------------
        static string pendingScene;
        static readonly List<AsyncOperation> pendingOps = new List<AsyncOperation>();

        internal static AsyncOperation RequestScene(string name) {
            // An unknown scene throws here; Unity logs an error and loads nothing.
            if (name == null || !Scenes.ContainsKey(name))
                throw new ArgumentException("Scene '" + name + "' couldn't be loaded: it is not in Engine.Scenes.");
            pendingScene = name;
            var op = new AsyncOperation();
            pendingOps.Add(op);
            return op;
        }

        internal static int SceneIndex(string name) {
            int i = 0;
            foreach (string k in Scenes.Keys) { if (k == name) return i; i++; }
            return -1;
        }

        static void DoLoadScene() {
            foreach (AsyncOperation op in pendingOps)
                if (!op.allowSceneActivation) { op.prog = 0.9f; return; }
            string name = pendingScene;
            pendingScene = null;
            var ops = new List<AsyncOperation>(pendingOps);
            pendingOps.Clear();
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.tr.par == null && !g.dontDestroy) DestroyNow(g);
            destroyQueue.RemoveAll(p => Object.IsNull(p.obj));
            CurrentScene = name;
            Time.timeSinceLevelLoad = 0f;
            Print("[scene] " + name);
            Build(Scenes[name]);
            foreach (AsyncOperation op in ops) { op.prog = 1f; op.done = true; }
        }
    }
}
