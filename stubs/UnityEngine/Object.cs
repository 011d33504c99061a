// Stand-in for UnityEngine.Object (Unity engine is not available here): names, instance ids, Unity's null semantics
// for destroyed objects, Instantiate (deep copy of a GameObject tree re-pointing inner references), Destroy,
// DontDestroyOnLoad and FindObjectOfType(s).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

#pragma warning disable SYSLIB0050 // TypeAttributes.Serializable tells [Serializable] classes, copied as Unity serializes them

namespace UnityEngine {
    public class Object {
        static int nextId;
        int m_id = ++nextId;
        string m_name = "";
        internal bool destroyed;

        public string name {
            get { return GetName(); }
            set { SetName(value); }
        }
        internal virtual string GetName() { return m_name; }
        internal virtual void SetName(string value) { m_name = value ?? ""; }

        public int GetInstanceID() { return m_id; }

        internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object x, Object y) {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) {
            if (other == null) return IsNull(this);
            return other is Object o && this == o;
        }
        public override int GetHashCode() { return m_id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // ---- Destroy ----
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) {
            if (IsNull(obj)) return;
            Engine.QueueDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) {
            if (IsNull(obj)) return;
            Engine.DestroyNow(obj);
        }
        public static void DontDestroyOnLoad(Object target) {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (IsNull(go)) return;
            // The root is marked here even when the target is a child; Unity acts only on root
            // objects and warns for the others.
            go.transform.root.gameObject.dontDestroy = true;
        }

        // ---- Find ----
        public static Object FindObjectOfType(Type type) {
            foreach (Object o in Engine.FindAll(type)) return o;
            return null;
        }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object[] FindObjectsOfType(Type type) { return Engine.FindAll(type).ToArray(); }
        public static T[] FindObjectsOfType<T>() where T : Object {
            List<Object> all = Engine.FindAll(typeof(T));
            T[] r = new T[all.Count];
            for (int i = 0; i < r.Length; i++) r[i] = (T)all[i];
            return r;
        }

        // ---- Instantiate ----
        public static Object Instantiate(Object original) {
            return Clone(original, null, false, null, null);
        }
        public static Object Instantiate(Object original, Transform parent) {
            return Clone(original, parent, false, null, null);
        }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) {
            return Clone(original, parent, instantiateInWorldSpace, null, null);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            return Clone(original, null, false, position, rotation);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) {
            return Clone(original, parent, false, position, rotation);
        }
        public static T Instantiate<T>(T original) where T : Object {
            return (T)Clone(original, null, false, null, null);
        }
        public static T Instantiate<T>(T original, Transform parent) where T : Object {
            return (T)Clone(original, parent, false, null, null);
        }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object {
            return (T)Clone(original, parent, worldPositionStays, null, null);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            return (T)Clone(original, null, false, position, rotation);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object {
            return (T)Clone(original, parent, false, position, rotation);
        }

        static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot) {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null) {
                // a plain asset (material, sprite...): shallow copy with a new id
                Object copy = (Object)original.MemberwiseClone();
                copy.m_id = ++nextId;
                copy.m_name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = CopyTree(srcGo, map);
            foreach (var kv in new List<KeyValuePair<object, object>>(map))
                if (kv.Key is Component c) CopyFields(c, (Component)kv.Value, map);
            root.name = srcGo.name + "(Clone)";
            Transform t = root.transform, st = srcGo.transform;
            if (parent != null) {
                t.SetParentRaw(parent);
                if (pos.HasValue) { t.position = pos.Value; t.rotation = rot.Value; }
                else if (worldStays) { t.position = st.position; t.rotation = st.rotation; }
            } else {
                t.localPosition = pos ?? st.position;
                t.localRotation = rot ?? st.rotation;
            }
            Engine.AfterInstantiate(root);
            return map[original] as Object;
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map) {
            GameObject go = new GameObject(src.name, src.transform.GetType(), true);
            map[src] = go;
            go.tag = src.tag;
            go.layer = src.layer;
            go.activeSelfRaw = src.activeSelf;
            map[src.transform] = go.transform;
            foreach (Component c in src.comps) {
                if (c is Transform) continue;
                Component nc = NewComponent(c.GetType(), go);
                go.comps.Add(nc);
                map[c] = nc;
            }
            Transform st = src.transform, t = go.transform;
            t.lp = st.lp; t.lr = st.lr; t.ls = st.ls;
            foreach (Transform child in st.kids) {
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.par = t;
                t.kids.Add(cc.transform);
            }
            return go;
        }

        // Creates a component with its gameObject already set while its constructor (field initializers) runs.
        internal static Component NewComponent(Type type, GameObject go) {
            Component c = (Component)RuntimeHelpers.GetUninitializedObject(type);
            c.go = go;
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor != null) ctor.Invoke(c, null);
            c.m_id = ++nextId;
            c.go = go;
            return c;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        // Instance fields of a type and its bases, stopping at the engine's own base classes.
        static FieldInfo[] FieldsOf(Type type) {
            if (fieldCache.TryGetValue(type, out FieldInfo[] fs)) return fs;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour)
                 && t != typeof(MonoBehaviour) && t != typeof(Transform) && t != typeof(object); t = t.BaseType)
                list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            fs = list.ToArray();
            fieldCache[type] = fs;
            return fs;
        }

        static void CopyFields(Component src, Component dst, Dictionary<object, object> map) {
            if (src is Behaviour sb) ((Behaviour)dst).m_enabled = sb.m_enabled;
            // Every instance field is copied here, private and [NonSerialized] ones included;
            // Unity copies only serialized fields, so other fields keep what the constructor gave
            // them.
            foreach (FieldInfo f in FieldsOf(src.GetType()))
                f.SetValue(dst, CopyValue(f.GetValue(src), map));
        }

        // Value of a field in the copy: references into the copied tree point to the copies; arrays, lists and
        // [Serializable] classes and other collections are copied (as Unity serializes them); delegates bound to
        // objects of the tree are bound to the copies.
        static object CopyValue(object v, Dictionary<object, object> map) {
            // A null stays null here; Unity turns a null field of a [Serializable] class type into
            // a new instance when it copies.
            if (v == null) return null;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
            if (map.TryGetValue(v, out object mapped)) return mapped;
            if (v is Object) return v;
            // Delegates are carried over, or rebound to the copies, here; Unity does not serialize
            // plain delegate fields, so a clone keeps what its constructor set.
            if (v is Delegate d) return CopyDelegate(d, map);
            if (v is Array arr) {
                Type et = t.GetElementType();
                if (arr.Rank > 1 || et.IsPrimitive || et.IsEnum || et == typeof(string) || (et.IsValueType && !et.IsGenericType)) {
                    Array simple = (Array)arr.Clone();
                    map[v] = simple;
                    return simple;
                }
                Array na = Array.CreateInstance(et, arr.Length);
                map[v] = na;
                for (int i = 0; i < arr.Length; i++) na.SetValue(CopyValue(arr.GetValue(i), map), i);
                return na;
            }
            // Dictionaries and sets keep their entries here; Unity does not serialize them, so a
            // clone gets only what its field initializer creates.
            if (t.IsGenericType && t.Namespace == "System.Collections.Generic" && t.GetConstructor(Type.EmptyTypes) != null) {
                if (v is IDictionary dict) {
                    IDictionary nd = (IDictionary)Activator.CreateInstance(t);
                    map[v] = nd;
                    foreach (DictionaryEntry e in dict) nd[CopyValue(e.Key, map)] = CopyValue(e.Value, map);
                    return nd;
                }
                if (v is IList list) {
                    IList nl = (IList)Activator.CreateInstance(t);
                    map[v] = nl;
                    foreach (object e in list) nl.Add(CopyValue(e, map));
                    return nl;
                }
                // other collections (HashSet...): a copy through Add, else a fresh empty one - never shared
                object nc = Activator.CreateInstance(t);
                map[v] = nc;
                Type[] ga = t.GetGenericArguments();
                MethodInfo add = ga.Length == 1 ? t.GetMethod("Add", new[] { ga[0] }) : null;
                if (add != null && v is IEnumerable items)
                    foreach (object e in items) add.Invoke(nc, new[] { CopyValue(e, map) });
                return nc;
            }
            if ((t.Attributes & TypeAttributes.Serializable) != 0 && t.Assembly != typeof(object).Assembly
                && !(t.Namespace ?? "").StartsWith("System") && !(v is Exception) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                && !(v is IEnumerator)) {
                object copy = RuntimeHelpers.GetUninitializedObject(t);
                map[v] = copy;
                for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                    foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(copy, CopyValue(f.GetValue(v), map));
                return copy;
            }
            return v;
        }

        // A delegate whose target is inside the copied tree calls the copy; others are kept as they are.
        static Delegate CopyDelegate(Delegate d, Dictionary<object, object> map) {
            Delegate result = null;
            foreach (Delegate part in d.GetInvocationList()) {
                Delegate np = part;
                if (part.Target != null && map.TryGetValue(part.Target, out object nt)) {
                    try { np = Delegate.CreateDelegate(part.GetType(), nt, part.Method); } catch (ArgumentException) { }
                }
                result = Delegate.Combine(result, np);
            }
            return result;
        }
    }
}
