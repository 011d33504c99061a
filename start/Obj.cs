// The host's part, standing in for what Unity's scene and prefab files give (there are none here): one line of the
// table - an object with its name, tag, components, the few serialized values set in the editor, and children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Obj {
    public readonly string Name, Tag;
    public readonly Type[] Types;
    readonly List<KeyValuePair<string, object[]>> values = new List<KeyValuePair<string, object[]>>();
    readonly List<Obj> children = new List<Obj>();
    readonly List<string> offFields = new List<string>();
    readonly List<string> emptyFields = new List<string>();
    readonly List<string> buttons = new List<string>();
    string click;
    string[] clickValues;
    bool active = true;
    int layer = -1;
    Vector3? position;

    public Obj(string name, string tag, params Type[] types) {
        Name = name; Tag = tag; Types = types;
    }

    // Sets a serialized field (private too) on the first component that has it ("Type.field" to pick the component).
    // Values: strings/numbers converted to the field type ("1,2,3" for vectors and colours, enum names), an Obj (built
    // as a child and referenced), "@path" (an object of the scene by path, resolved after all roots are built),
    // several values for an array or list; a single int for an array/list of objects = that many placeholders.
    public Obj Set(string field, params object[] value) {
        values.Add(new KeyValuePair<string, object[]>(field, value));
        return this;
    }

    // Children built under this object.
    public Obj With(params Obj[] kids) {
        children.AddRange(kids);
        return this;
    }

    // The object starts inactive (as it was saved in the editor).
    public Obj Off() {
        active = false;
        return this;
    }

    // The object's layer, by the name in the project settings (LayerMask).
    public Obj Layer(string name) {
        layer = LayerMask.NameToLayer(name);
        return this;
    }

    // The object's local position (as placed in the editor).
    public Obj At(float x, float y, float z = 0f) {
        position = new Vector3(x, y, z);
        return this;
    }

    // The objects of these fields (placeholders or set ones) start inactive.
    public Obj Off(params string[] fields) {
        offFields.AddRange(fields);
        return this;
    }

    // These serialized fields stay empty (null), as the editor left them: no placeholder is made for them.
    public Obj Empty(params string[] fields) {
        emptyFields.AddRange(fields);
        return this;
    }

    // A row of buttons: a child per method, named after it, whose UIButton calls that method of this object's
    // component, as the editor wires a window's buttons to its controller.
    public Obj Buttons(params string[] methods) {
        buttons.AddRange(methods);
        return this;
    }

    // The object is a button itself: its UIButton calls this method of its own component, handing it the values of
    // the component's fields named (the parameters the editor sets).
    public Obj Click(string method, params string[] fields) {
        click = method;
        clickValues = fields;
        return this;
    }

    // Builds the object tree; references by "@path" are queued in refs, to be resolved by the scene builder.
    internal GameObject Build(Transform parent, TableBuild b) {
        GameObject go = new GameObject(Name);
        if (parent != null) go.transform.SetParent(parent, false);
        if (Tag != null) go.tag = Tag;
        if (layer >= 0) go.layer = layer;
        if (position.HasValue) go.transform.localPosition = position.Value;
        foreach (Type t in Types) Placeholders.AddComponent(go, t);
        b.Explicit.Add(go);
        foreach (Obj c in children) c.Build(go.transform, b);
        foreach (string m in buttons) {
            GameObject button = new GameObject(m);
            button.transform.SetParent(go.transform, false);
            Wire((UIButton)Placeholders.AddComponent(button, typeof(UIButton)), go, m);
        }
        if (click != null) Wire((UIButton)Placeholders.AddComponent(go, typeof(UIButton)), go, click, clickValues);
        foreach (var kv in values) Assign(go, kv.Key, kv.Value, b);
        foreach (string f in offFields) b.Off.Add(new KeyValuePair<GameObject, string>(go, f));
        foreach (string f in emptyFields) b.Empty.Add(new KeyValuePair<GameObject, string>(go, f));
        if (!active) go.SetActive(false);
        return go;
    }

    // The button's tap calls `method` of the component of go that has it.
    void Wire(UIButton button, GameObject go, string method, params string[] fields) {
        MonoBehaviour target = go.GetComponents<MonoBehaviour>()
            .FirstOrDefault(c => c.GetType().GetMethods().Any(m => m.Name == method));
        if (target == null) throw new ArgumentException("table: no method " + method + " on " + Name);
        EventDelegate d = new EventDelegate(target, method);
        d.parameters = fields.Select(f => new EventDelegate.Parameter(target, f)).ToArray();
        button.onClick.Add(d);
    }

    void Assign(GameObject go, string field, object[] value, TableBuild b) {
        object target; FieldInfo f;
        Find(go, field, out target, out f);
        Type ft = f.FieldType;
        Type et = Placeholders.ElementType(ft);
        object v;
        if (et != null) {
            if (value.Length == 1 && value[0] is int && Placeholders.IsObjectType(et)) {
                b.Counts[Placeholders.Key(target, f)] = (int)value[0];
                return;
            }
            var items = value.Select(x => Convert(x, et, go, b, target, f)).ToList();
            v = Placeholders.MakeCollection(ft, et, items);
            for (int i = 0; i < items.Count; i++)
                if (value[i] is string s && s.StartsWith("@")) b.Refs.Add(new Ref(target, f, i, s.Substring(1), et));
        } else {
            if (value.Length != 1) throw new ArgumentException(Name + "." + field + ": one value expected");
            v = Convert(value[0], ft, go, b, target, f);
            if (value[0] is string s && s.StartsWith("@")) b.Refs.Add(new Ref(target, f, -1, s.Substring(1), ft));
        }
        f.SetValue(target, v);
    }

    void Find(GameObject go, string field, out object target, out FieldInfo f) {
        string type = null, name = field;
        int dot = field.LastIndexOf('.');
        if (dot > 0) { type = field.Substring(0, dot); name = field.Substring(dot + 1); }
        foreach (Component c in Placeholders.Components(go)) {
            if (type != null && c.GetType().Name != type) continue;
            f = Placeholders.Field(c.GetType(), name);
            if (f != null) { target = c; return; }
        }
        throw new ArgumentException("table: no field " + field + " on " + Name);
    }

    object Convert(object v, Type t, GameObject go, TableBuild b, object target, FieldInfo f) {
        if (v is Obj o) {
            GameObject child = o.Build(go.transform, b);
            return Placeholders.Pick(child, t);
        }
        if (v is string s && s.StartsWith("@")) return null;
        return ConvertValue(v, t);
    }

    // Plain values: strings and numbers to the field's type.
    public static object ConvertValue(object v, Type t) {
        if (v == null || t.IsInstanceOfType(v)) return v;
        string s = System.Convert.ToString(v, CultureInfo.InvariantCulture);
        if (t.IsEnum) return v is string ? Enum.Parse(t, s, true) : Enum.ToObject(t, v);
        if (t == typeof(string)) return s;
        if (t == typeof(bool)) return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
        if (t.IsPrimitive || t == typeof(decimal)) return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        if (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Vector4) || t == typeof(Color)) {
            float[] n = s.Split(',').Select(x => float.Parse(x.Trim(), CultureInfo.InvariantCulture)).ToArray();
            if (t == typeof(Vector2)) return new Vector2(n[0], n[1]);
            if (t == typeof(Vector3)) return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0f);
            if (t == typeof(Vector4)) return new Vector4(n[0], n[1], n[2], n[3]);
            return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f);
        }
        throw new ArgumentException("table: can't make a " + t.Name + " of '" + s + "'");
    }
}

// A reference by path, set after the scene's roots are built.
class Ref {
    public object Target; public FieldInfo Field; public int Index; public string Path; public Type Type;
    public Ref(object target, FieldInfo f, int index, string path, Type type) {
        Target = target; Field = f; Index = index; Path = path; Type = type;
    }
}

// What one scene or prefab build collects.
class TableBuild {
    public readonly List<GameObject> Roots = new List<GameObject>();
    public readonly List<GameObject> Explicit = new List<GameObject>();
    public readonly List<Ref> Refs = new List<Ref>();
    public readonly Dictionary<string, int> Counts = new Dictionary<string, int>();
    public readonly List<KeyValuePair<GameObject, string>> Off = new List<KeyValuePair<GameObject, string>>();
    public readonly List<KeyValuePair<GameObject, string>> Empty = new List<KeyValuePair<GameObject, string>>();

    // Builds the roots, resolves "@path" references, then fills the empty serialized fields with placeholders.
    public static List<GameObject> Run(IEnumerable<Obj> roots) {
        TableBuild b = new TableBuild();
        foreach (Obj r in roots) b.Roots.Add(r.Build(null, b));
        foreach (Ref r in b.Refs) {
            GameObject go = b.FindPath(r.Path);
            if (go == null) throw new ArgumentException("table: no object @" + r.Path);
            object v = Placeholders.Pick(go, r.Type);
            if (r.Index < 0) r.Field.SetValue(r.Target, v);
            else if (r.Field.GetValue(r.Target) is IList list) list[r.Index] = v;
        }
        Placeholders.Fill(b);
        foreach (var kv in b.Empty) {
            foreach (Component c in Placeholders.Components(kv.Key)) {
                FieldInfo f = Placeholders.Field(c.GetType(), kv.Value);
                if (f == null) continue;
                // the placeholder Fill made for it goes too (a game component on it would run)
                if (f.GetValue(c) is Component made && made != null && !b.Explicit.Contains(made.gameObject))
                    UnityEngine.Object.DestroyImmediate(made.gameObject);
                f.SetValue(c, null);
                break;
            }
        }
        foreach (var kv in b.Off) {
            object target; FieldInfo f;
            foreach (Component c in Placeholders.Components(kv.Key)) {
                f = Placeholders.Field(c.GetType(), kv.Value);
                if (f == null) continue;
                target = f.GetValue(c);
                if (target is GameObject g) g.SetActive(false);
                else if (target is Component cc) cc.gameObject.SetActive(false);
                break;
            }
        }
        return b.Roots;
    }

    // "Root/Child/Grandchild" among the roots built here.
    public GameObject FindPath(string path) {
        string[] parts = path.Split('/');
        GameObject go = Roots.FirstOrDefault(r => r.name == parts[0]);
        for (int i = 1; i < parts.Length && go != null; i++) {
            Transform t = go.transform.Find(parts[i]);
            go = t == null ? null : t.gameObject;
        }
        return go;
    }
}
