// The host's part, standing in for what Unity's editor-saved scenes give: every serialized reference field the table
// leaves empty gets a blank placeholder of the field's type, as the scene would have given (a child GameObject, a child
// with the component - filled in turn for the game's own components, to a depth limit and without cycles -, a short
// array or list, blank art objects; null strings become "" and null lists/arrays empty ones, as Unity's loader does).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Placeholders {
    public const int MaxDepth = 3;
    public const int ArrayCount = 3;
    static readonly Assembly game = typeof(Logo).Assembly;

    // Types the scene has one of: a field of such a type points to the table's object that carries it.
    static bool Shared(Type t) {
        return t.Assembly == game || t == typeof(Camera);
    }

    // The controllers on the scenes' root objects: a field of such a type gets the scene's own one or stays empty
    // (a prefab can't point into a scene; a second controller would run the scene twice).
    internal static readonly HashSet<Type> SceneTypes = new HashSet<Type>();

    internal static void Fill(TableBuild b) {
        // components the table wrote, in order; placeholders made below are not among them
        List<Component> placed = b.Explicit.SelectMany(Components).ToList();
        foreach (Component c in placed)
            if (c.GetType().Assembly == game) FillObject(c, c.gameObject, 0, new List<Type> { c.GetType() }, placed, b.Counts);
    }

    // Fills the serialized fields of a game component or of a [Serializable] game class held by one. Shallow (at the
    // depth limit or in a cycle): only null strings, arrays and lists become "" and empty ones, as Unity's loader does.
    static void FillObject(object o, GameObject owner, int depth, List<Type> chain, List<Component> placed,
            Dictionary<string, int> counts, bool shallow = false) {
        foreach (FieldInfo f in SerializedFields(o.GetType())) {
            object v = f.GetValue(o);
            Type ft = f.FieldType;
            Type et = ElementType(ft);
            if (shallow) {
                if (v == null && ft == typeof(string)) f.SetValue(o, "");
                else if (v == null && et != null) f.SetValue(o, MakeCollection(ft, et, new List<object>()));
            } else if (et != null) {
                IList list = v as IList;
                int n = counts != null && counts.TryGetValue(Key(o, f), out int c) ? c : -1;
                if (list == null || list.Count == 0 || n >= 0) {
                    int count = IsObjectType(et) || IsSerializableClass(et) ? (n >= 0 ? n : ArrayCount) : 0;
                    var items = new List<object>();
                    for (int i = 0; i < count; i++) items.Add(null);
                    list = MakeCollection(ft, et, items);
                }
                for (int i = 0; i < list.Count; i++)
                    if (IsNull(list[i])) list[i] = Make(et, f, f.Name + i, owner, depth, chain, placed);
                f.SetValue(o, list);
            } else if (IsNull(v)) {
                object nv = Make(ft, f, f.Name, owner, depth, chain, placed);
                if (nv != null) f.SetValue(o, nv);
            }
        }
    }

    // A blank value of type t for the empty field f (an element of it: named name), under owner; null when there's
    // nothing to make. Objects get the components the code takes from them (Needs.cs).
    static object Make(Type t, FieldInfo f, string name, GameObject owner, int depth, List<Type> chain,
            List<Component> placed) {
        if (t == typeof(string)) return "";
        if (t == typeof(GameObject)) return Equip(new GameObject(name), f, owner, depth, chain, placed);
        if (typeof(Component).IsAssignableFrom(t)) {
            if (Shared(t)) {
                Component c = placed.FirstOrDefault(p => t.IsInstanceOfType(p));
                if (c != null) return c;
                if (SceneTypes.Contains(t)) return null;
            }
            // NGUI's atlases and fonts are assets (components on prefabs), not scene objects
            if (t == typeof(UIAtlas) || t == typeof(UIFont)) return Resources.Load("Placeholders/" + name, t);
            Type ct = Concrete(t);
            if (ct == null) return null;
            GameObject go = new GameObject(name);
            Component made = AddComponent(go, ct);
            Equip(go, f, owner, depth, chain, placed);
            return made;
        }
        if (typeof(UnityEngine.Object).IsAssignableFrom(t)) return Blank(t, name);
        if (IsSerializableClass(t)) {
            if (chain.Contains(t) || depth + 1 >= MaxDepth) return null;
            object o = Activator.CreateInstance(t, true);
            FillObject(o, owner, depth + 1, chain.Concat(new[] { t }).ToList(), placed, null);
            return o;
        }
        return null;
    }

    // Puts a placeholder object under its owner with the components the code takes from it, and fills the game's
    // components on it in turn (to the depth limit, without cycles).
    static GameObject Equip(GameObject go, FieldInfo f, GameObject owner, int depth, List<Type> chain,
            List<Component> placed) {
        go.transform.SetParent(owner.transform, false);
        foreach (Type n in Needs.Of(f)) {
            Type ct = Concrete(n);
            if (ct != null && !SceneTypes.Contains(ct) && go.GetComponent(ct) == null) AddComponent(go, ct);
        }
        foreach (Component part in Components(go).ToList())
            if (part.GetType().Assembly == game)
                FillObject(part, go, depth + 1, chain.Concat(new[] { part.GetType() }).ToList(), placed, null,
                    depth + 1 >= MaxDepth || chain.Contains(part.GetType()));
        return go;
    }

    // A blank art object (Sprite, AudioClip, Material, ...) named after the field.
    static object Blank(Type t, string name) {
        if (t.IsAbstract) return null;
        ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
            null, Type.EmptyTypes, null);
        if (ctor == null) return null;
        UnityEngine.Object o = (UnityEngine.Object)ctor.Invoke(null);
        o.name = name;
        return o;
    }

    // Adds a component and what its [RequireComponent] asks for; Transform is already there.
    public static Component AddComponent(GameObject go, Type t) {
        if (typeof(Transform).IsAssignableFrom(t) && t.IsInstanceOfType(go.transform)) return go.transform;
        Component have = go.GetComponent(t);
        if (have != null && have.GetType() == t) return have;
        // Unity's UI components sit on a RectTransform
        if (t.Namespace == "UnityEngine.UI" && !(go.transform is RectTransform)) AddComponent(go, typeof(RectTransform));
        foreach (object r in t.GetCustomAttributes(typeof(RequireComponent), true)) {
            var types = r.GetType().GetFields().Where(f => f.FieldType == typeof(Type)).Select(f => f.GetValue(r))
                .Concat(r.GetType().GetProperties().Where(p => p.PropertyType == typeof(Type)).Select(p => p.GetValue(r)));
            foreach (Type rt in types.OfType<Type>().Distinct())
                if (go.GetComponent(rt) == null) AddComponent(go, rt);
        }
        return go.AddComponent(t);
    }

    // A type that can be added for a field of type t (abstract engine types get their plain kind).
    static Type Concrete(Type t) {
        if (t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)) return null;
        if (!t.IsAbstract) return t;
        if (t == typeof(Collider2D)) return typeof(BoxCollider2D);
        if (t == typeof(Renderer)) return typeof(SpriteRenderer);
        return t.Assembly.GetTypes().Where(x => t.IsAssignableFrom(x) && !x.IsAbstract).OrderBy(x => x.Name)
            .FirstOrDefault();
    }

    // What a reference field of type t gets from a GameObject: itself or its component of that type.
    internal static object Pick(GameObject go, Type t) {
        if (t == typeof(GameObject) || t == typeof(object)) return go;
        if (typeof(Transform).IsAssignableFrom(t) && t.IsInstanceOfType(go.transform)) return go.transform;
        if (typeof(Component).IsAssignableFrom(t)) return go.GetComponent(t) ?? AddComponent(go, t);
        throw new ArgumentException("table: a " + t.Name + " can't be taken from " + go.name);
    }

    public static IEnumerable<Component> Components(GameObject go) {
        return go.GetComponents<Component>();
    }

    // Fields Unity serializes: public or [SerializeField], not static, const, readonly or [NonSerialized],
    // declared by the game's types (base classes included).
    public static IEnumerable<FieldInfo> SerializedFields(Type t) {
        for (; t != null && t.Assembly == game; t = t.BaseType) {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                    BindingFlags.DeclaredOnly)) {
                if (f.IsInitOnly || f.IsNotSerialized) continue;
                if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                yield return f;
            }
        }
    }

    // A field by name on t or its base classes, private ones too.
    public static FieldInfo Field(Type t, string name) {
        for (; t != null; t = t.BaseType) {
            FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                BindingFlags.DeclaredOnly);
            if (f != null) return f;
        }
        return null;
    }

    internal static string Key(object o, FieldInfo f) {
        return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o) + "." + f.Name;
    }

    // T of T[] or List<T>, else null.
    public static Type ElementType(Type t) {
        if (t.IsArray) return t.GetElementType();
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
        return null;
    }

    public static bool IsObjectType(Type t) {
        return typeof(UnityEngine.Object).IsAssignableFrom(t);
    }

    static bool IsSerializableClass(Type t) {
        return t.IsClass && t.Assembly == game && t.IsSerializable && !IsObjectType(t) && !typeof(Delegate).IsAssignableFrom(t);
    }

    internal static IList MakeCollection(Type ft, Type et, List<object> items) {
        if (ft.IsArray) {
            Array a = Array.CreateInstance(et, items.Count);
            for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
            return a;
        }
        IList list = (IList)Activator.CreateInstance(ft);
        foreach (object x in items) list.Add(x);
        return list;
    }

    // Destroyed Unity objects compare equal to null.
    static bool IsNull(object v) {
        return v == null || (v is UnityEngine.Object o && o == null);
    }
}
