// The host's part, standing in for what Unity does with the player's phone: typed commands that touch the screen,
// press keys and tap NGUI buttons (a button calls a public method of a component, so `call TYPE.METHOD` does the same),
// and that show what the screen shows (labels) and what the game saved. Used by the program and by the tests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Commands {
    public const int Fps = 60;
    static void Print(string s) { Engine.Output(s); }

    // One frame at 1/60 s. An exception that gets out of the engine is logged and the game goes on, as in Unity.
    public static void Step() {
        try {
            Engine.Step(1f / Fps);
        } catch (Exception e) {
            Debug.LogException(e);
        }
    }

    public static void Wait(float seconds) {
        int frames = (int)Math.Round(seconds * Fps);
        for (int i = 0; i < frames && !Engine.QuitRequested; i++) Step();
    }

    // Runs one command line; false for `quit`.
    public static bool Run(string line) {
        List<string> w = Split(line);
        if (w.Count == 0 || w[0].StartsWith("#")) return true;
        Print("> " + line.Trim());
        try {
            switch (w[0]) {
                case "wait": Wait(w.Count > 1 ? Float(w[1]) : 1f); break;
                case "call": Call(w[1], w.Skip(2).ToArray()); break;
                case "touch": Engine.Touch(new Vector2(Float(w[1]), Float(w[2]))); Step(); break;
                case "release": Engine.Release(); Step(); break;
                case "key": Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); Step(); break;
                case "show": Show(); break;
                case "scene": Print("[scene now] " + Engine.CurrentScene); break;
                case "quit": return false;
                default: Print("[?] commands: wait S | call TYPE[N].METHOD [ARGS] | touch X Y | release | key NAME | show | scene | quit"); break;
            }
        } catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException) {
            Print("[?] " + (e is ArgumentOutOfRangeException ? "missing arguments" : e.Message));
        }
        return true;
    }

    // What an NGUI button wired to TYPE.METHOD does: calls the method on the active component of that type (TYPE[N]:
    // the Nth one, from 0, in scene order); then a frame.
    public static void Call(string target, params string[] args) {
        int dot = target.LastIndexOf('.');
        if (dot < 0) throw new ArgumentException("call TYPE.METHOD [ARGS]");
        string typeName = target.Substring(0, dot);
        int index = 0, br = typeName.IndexOf('[');
        if (br > 0) {
            index = int.Parse(typeName.Substring(br + 1).TrimEnd(']'), CultureInfo.InvariantCulture);
            typeName = typeName.Substring(0, br);
        }
        Type type = FindType(typeName);
        if (type == null) throw new ArgumentException("no type " + typeName);
        string name = target.Substring(dot + 1);
        UnityEngine.Object[] all = UnityEngine.Object.FindObjectsOfType(type);
        UnityEngine.Object obj = index < all.Length ? all[index] : null;
        MethodInfo m = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .Where(x => x.Name == name && x.GetParameters().Length >= args.Length &&
                x.GetParameters().Skip(args.Length).All(p => p.IsOptional))
            .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
        if (m == null) throw new ArgumentException("no public " + type.Name + "." + name + " taking " + args.Length + " arguments");
        if (obj == null && !m.IsStatic) {
            Print("[call] no active " + type.Name + (index > 0 ? "[" + index + "]" : ""));
            return;
        }
        // a button wired to this method (in the table) is pressed instead, so its other handlers run too (toggles flip)
        UIButton button = args.Length == 0 && obj is MonoBehaviour mb ? UnityEngine.Object.FindObjectsOfType<UIButton>()
            .FirstOrDefault(b => b.onClick.Contains(new EventDelegate(mb, name))) : null;
        if (button != null) {
            button.OnClick();
            Step();
            return;
        }
        ParameterInfo[] ps = m.GetParameters();
        object[] values = new object[ps.Length];
        for (int i = 0; i < ps.Length; i++)
            values[i] = i < args.Length ? Arg(args[i], ps[i].ParameterType) : ps[i].DefaultValue;
        try {
            m.Invoke(m.IsStatic ? null : obj, values);
        } catch (TargetInvocationException e) {
            Debug.LogException(e.InnerException);
        }
        Step();
    }

    static object Arg(string s, Type t) {
        if (typeof(GameObject) == t || typeof(Component).IsAssignableFrom(t)) {
            GameObject go = GameObject.Find(s);
            if (go == null) throw new ArgumentException("no object " + s);
            return t == typeof(GameObject) ? go : (object)go.GetComponent(t);
        }
        return Obj.ConvertValue(s, t);
    }

    // A type by its name: the game's first, then the stand-ins'.
    public static Type FindType(string name) {
        Assembly game = typeof(Logo).Assembly;
        return game.GetTypes().FirstOrDefault(t => t.Name == name || t.FullName == name) ??
            AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
                .FirstOrDefault(t => t.FullName == name || (t.Name == name && typeof(UnityEngine.Object).IsAssignableFrom(t)));
    }

    // The texts of the scene's active labels, then the save values as stored.
    public static void Show() {
        Print("[scene now] " + Engine.CurrentScene);
        foreach (string tn in new[] { "UILabel", "UnityEngine.UI.Text", "UnityEngine.TextMesh" }) {
            Type t = FindType(tn);
            PropertyInfo text = t == null ? null : t.GetProperty("text");
            if (text == null) continue;
            foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(t)) {
                Component c = (Component)o;
                Print("[label] " + PathOf(c.transform) + ": " + Escape(text.GetValue(c) as string));
            }
        }
        foreach (var kv in SaveValues()) Print("[save] " + kv.Key + " = " + Escape(kv.Value));
    }

    // The PlayerPrefs file as saved ("type<TAB>key<TAB>value" lines): keys and values as stored, encrypted ones too.
    public static List<KeyValuePair<string, string>> SaveValues() {
        var list = new List<KeyValuePair<string, string>>();
        string path = Path.Combine(Application.persistentDataPath, "playerprefs.txt");
        if (!File.Exists(path)) return list;
        foreach (string l in File.ReadAllLines(path)) {
            string[] p = l.Split('\t');
            if (p.Length == 3) list.Add(new KeyValuePair<string, string>(p[1], p[2]));
        }
        return list;
    }

    static string PathOf(Transform t) {
        string p = t.name;
        for (t = t.parent; t != null; t = t.parent) p = t.name + "/" + p;
        return p;
    }

    static string Escape(string s) {
        return s == null ? "" : s.Replace("\n", "\\n");
    }

    static float Float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    // Words split at spaces; "double quotes" keep spaces in one word.
    static List<string> Split(string line) {
        var words = new List<string>();
        var cur = new StringBuilder();
        bool quoted = false, any = false;
        foreach (char ch in line.Trim()) {
            if (ch == '"') { quoted = !quoted; any = true; }
            else if (ch == ' ' && !quoted) { if (any) words.Add(cur.ToString()); cur.Clear(); any = false; }
            else { cur.Append(ch); any = true; }
        }
        if (any) words.Add(cur.ToString());
        return words;
    }
}
