// Stand-in for UnityEngine.GameObject (Unity engine is not available here): components, tag, layer, active state
// (SetActive sends Awake/OnEnable/OnDisable), Find by name/path/tag, SendMessage/BroadcastMessage by reflection.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public sealed class GameObject : Object {
        internal readonly List<Component> comps = new List<Component>();
        internal Transform tr;
        internal bool activeSelfRaw = true;
        internal bool isAsset;      // part of a prefab asset: never updated, not found by Find
        internal bool dontDestroy;  // survives scene loads (checked on roots)
        string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, typeof(Transform), true) { }
        public GameObject(string name, params Type[] components) : this(name, typeof(Transform), true) {
            foreach (Type t in components) AddComponent(t);
        }
        internal GameObject(string name, Type transformType, bool withTransformOfType) {
            this.name = name;
            tr = (Transform)NewComponent(transformType, this);
            comps.Add(tr);
            Engine.Register(this);
        }

        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }
        public string tag {
            get { return m_tag; }
            set {
                string old = m_tag;
                // Any string is taken as a tag here, and null becomes Untagged; Unity throws when
                // the tag is not defined in the tag manager.
                m_tag = value ?? "Untagged";
                if (old != m_tag) Engine.TagChanged(this, old);
            }
        }
        /// <summary>
        /// Any number is stored as the layer here; Unity keeps layers within 0 to 31 and logs an
        /// error for other values.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf { get { return activeSelfRaw; } }
        public bool activeInHierarchy {
            get {
                for (Transform t = tr; t != null; t = t.par)
                    if (!t.go.activeSelfRaw) return false;
                return !destroyed;
            }
        }
        public bool isStatic { get; set; }

        public void SetActive(bool value) {
            if (activeSelfRaw == value) return;
            bool was = activeInHierarchy;
            activeSelfRaw = value;
            Engine.ActiveChanged(this, was);
        }

        public bool CompareTag(string tag) { return m_tag == tag; }

        // ---- components ----
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType) {
            foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && GetComponent(req) == null) AddComponent(req);
            Component c = NewComponent(componentType, this);
            // Any Transform subtype takes the place of the current Transform here; in Unity only a
            // RectTransform can do that, and adding a plain Transform fails.
            if (c is Transform nt) ReplaceTransform(nt); else comps.Add(c);
            Engine.ComponentAdded(c);
            return c;
        }

        // A RectTransform added to a GameObject takes the place of its Transform, as in Unity.
        internal void ReplaceTransform(Transform nt) {
            Transform old = tr;
            nt.lp = old.lp; nt.lr = old.lr; nt.ls = old.ls;
            nt.par = old.par;
            if (old.par != null) old.par.kids[old.par.kids.IndexOf(old)] = nt;
            nt.kids.AddRange(old.kids);
            foreach (Transform k in old.kids) k.par = nt;
            old.kids.Clear();
            comps[comps.IndexOf(old)] = nt;
            tr = nt;
            old.destroyed = true;
        }

        public T GetComponent<T>() {
            foreach (Component c in comps) if (c is T t && !c.destroyed) return t;
            return default(T);
        }
        public Component GetComponent(Type type) {
            foreach (Component c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public Component GetComponent(string type) {
            foreach (Component c in comps) if (c.GetType().Name == type && !c.destroyed) return c;
            return null;
        }
        public T[] GetComponents<T>() {
            var r = new List<T>();
            foreach (Component c in comps) if (c is T t && !c.destroyed) r.Add(t);
            return r.ToArray();
        }
        public Component[] GetComponents(Type type) {
            var r = new List<Component>();
            foreach (Component c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) r.Add(c);
            return r.ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }
        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive) {
            var r = new List<Component>();
            Collect(this, type, includeInactive, r);
            return r.Count > 0 ? r[0] : null;
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) {
            var r = new List<Component>();
            Collect(this, typeof(T), includeInactive, r);
            T[] a = new T[r.Count];
            for (int i = 0; i < a.Length; i++) a[i] = (T)(object)r[i];
            return a;
        }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) {
            var r = new List<Component>();
            Collect(this, type, includeInactive, r);
            return r.ToArray();
        }
        static void Collect(GameObject go, Type type, bool includeInactive, List<Component> r) {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.comps) if (type.IsInstanceOfType(c) && !c.destroyed) r.Add(c);
            foreach (Transform k in go.tr.kids) Collect(k.go, type, includeInactive, r);
        }

        public T GetComponentInParent<T>() {
            for (Transform t = tr; t != null; t = t.par) {
                if (!t.go.activeInHierarchy) continue;
                T c = t.go.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }
        public T[] GetComponentsInParent<T>(bool includeInactive = false) {
            var r = new List<T>();
            for (Transform t = tr; t != null; t = t.par)
                if (includeInactive || t.go.activeInHierarchy) r.AddRange(t.go.GetComponents<T>());
            return r.ToArray();
        }

        // ---- messages ----
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) {
            if (!Engine.SendTo(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) {
            bool any = false;
            var list = new List<GameObject>();
            Gather(this, list);
            foreach (GameObject g in list) if (g.activeInHierarchy) any |= Engine.SendTo(g, methodName, parameter);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }
        static void Gather(GameObject g, List<GameObject> list) {
            list.Add(g);
            foreach (Transform k in g.tr.kids) Gather(k.go, list);
        }
        public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) {
            bool any = false;
            for (Transform t = tr; t != null; t = t.par) any |= Engine.SendTo(t.go, methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessageUpwards " + methodName + " has no receiver!");
        }

        // ---- find ----
        public static GameObject Find(string name) {
            if (name == null) return null;
            bool rooted = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject g in Engine.SceneObjects()) {
                if (!g.activeInHierarchy) continue;
                Transform t = g.tr;
                int i = parts.Length - 1;
                while (i >= 0 && t != null && t.go.name == parts[i]) { t = t.par; i--; }
                if (i < 0 && (!rooted || t == null)) return g;
            }
            return null;
        }
        /// <summary>
        /// A tag that no object carries just finds nothing here; Unity throws when the tag is not
        /// defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) {
            foreach (GameObject g in Engine.Tagged(tag))
                if (g.activeInHierarchy) return g;
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) {
            var r = new List<GameObject>();
            foreach (GameObject g in Engine.Tagged(tag))
                if (g.activeInHierarchy) r.Add(g);
            return r.ToArray();
        }
    }
}
