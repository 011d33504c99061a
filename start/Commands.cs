// The host's part, standing in for what Unity does with the player's phone: typed commands that touch the screen,
// press keys, tap the NGUI buttons the table wires (`call TYPE.METHOD` taps the one wired to that method), leave the
// game and come back, and that show what the screen shows (labels) and what the game saved. Used by the program and
// by the tests.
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
                case "call": Call(w[1]); break;
                case "touch": Engine.Touch(new Vector2(Float(w[1]), Float(w[2]))); Step(); break;
                case "release": Engine.Release(); Step(); break;
                case "key": Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); Step(); break;
                case "home": Engine.SendApplicationFocus(false); Step(); break;
                case "return": Engine.SendApplicationFocus(true); Step(); break;
                case "show": Show(); break;
                case "scene": Print("[scene now] " + Engine.CurrentScene); break;
                case "quit": return false;
                default: Print("[?] commands: wait S | call TYPE[N].METHOD | touch X Y | release | key NAME | home | return | show | scene | quit"); break;
            }
        } catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException) {
            Print("[?] " + (e is ArgumentOutOfRangeException ? "missing arguments" : e.Message));
        }
        return true;
    }

    // A tap on the NGUI button of the screen that the table wires to TYPE.METHOD (TYPE[N]: the button wired to the
    // Nth active TYPE, from 0, in scene order); then a frame. The button hands the method what its wiring sets; a
    // disabled button does nothing. No such button: one line, and nothing runs.
    public static void Call(string target) {
        int dot = target.LastIndexOf('.');
        string typeName = dot < 0 ? target : target.Substring(0, dot);
        int index = 0, br = typeName.IndexOf('[');
        if (br > 0) {
            index = int.Parse(typeName.Substring(br + 1).TrimEnd(']'), CultureInfo.InvariantCulture);
            typeName = typeName.Substring(0, br);
        }
        Type type = FindType(typeName);
        UnityEngine.Object[] all = type == null ? new UnityEngine.Object[0] : UnityEngine.Object.FindObjectsOfType(type);
        MonoBehaviour obj = index < all.Length ? all[index] as MonoBehaviour : null;
        UIButton button = obj == null ? null : UnityEngine.Object.FindObjectsOfType<UIButton>()
            .FirstOrDefault(b => b.onClick.Contains(new EventDelegate(obj, target.Substring(dot + 1))));
        if (button == null) {
            Print("[call] no button for " + target);
            return;
        }
        button.OnClick();
        Step();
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
