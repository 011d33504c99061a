// The host's part, standing in for what the editor's scenes hold: which components sit on the object a serialized
// field points to. Read from the game's compiled code: where a method takes `field.GetComponent<T>()` (also
// `field[i].GetComponent<T>()`, GetComponentInChildren too), the object in that field carries a T, so its
// placeholder gets one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;

public static class Needs {
    static Dictionary<FieldInfo, List<Type>> needs;
    static Dictionary<short, OpCode> codes;

    // The components the code takes from the object in field f (none known: empty).
    public static IEnumerable<Type> Of(FieldInfo f) {
        if (needs == null) Read(typeof(Logo).Assembly);
        return needs.TryGetValue(f, out List<Type> l) ? l : Enumerable.Empty<Type>();
    }

    static void Read(Assembly game) {
        needs = new Dictionary<FieldInfo, List<Type>>();
        codes = typeof(OpCodes).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Select(x => (OpCode)x.GetValue(null)).ToDictionary(c => c.Value);
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public |
            BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        foreach (Type t in game.GetTypes())
            foreach (MethodInfo m in t.GetMethods(all))
                try { Scan(m); } catch (Exception) { /* a method we can't read adds nothing */ }
    }

    // Walks the IL: remembers the last field load of an object type; a GetComponent<T>() right after it (past an
    // index, an array or list read, .gameObject or .transform) is taken from that field's object.
    static void Scan(MethodInfo m) {
        byte[] il = m.GetMethodBody()?.GetILAsByteArray();
        if (il == null) return;
        Type[] targs = m.DeclaringType.IsGenericType ? m.DeclaringType.GetGenericArguments() : null;
        Type[] margs = m.IsGenericMethod ? m.GetGenericArguments() : null;
        FieldInfo last = null;
        for (int i = 0; i < il.Length;) {
            short v = il[i] == 0xFE ? (short)(0xFE00 | il[i + 1]) : il[i];
            OpCode op = codes[v];
            i += op.Size;
            int token = op.OperandType == OperandType.InlineField || op.OperandType == OperandType.InlineMethod
                ? BitConverter.ToInt32(il, i) : 0;
            i += OperandSize(op, il, i);
            if (op == OpCodes.Ldfld || op == OpCodes.Ldsfld) {
                FieldInfo f = m.Module.ResolveField(token, targs, margs);
                if (HoldsObject(f.FieldType)) last = f;
                else if (last != null && !f.FieldType.IsPrimitive) last = null;
            } else if (op == OpCodes.Call || op == OpCodes.Callvirt) {
                if (last == null) continue;
                MethodBase c = m.Module.ResolveMethod(token, targs, margs);
                if ((c.Name == "GetComponent" || c.Name == "GetComponentInChildren") && c.IsGenericMethod &&
                        (c.DeclaringType == typeof(GameObject) || c.DeclaringType == typeof(Component))) {
                    Type want = c.GetGenericArguments()[0];
                    if (!want.IsGenericParameter && typeof(Component).IsAssignableFrom(want)) {
                        if (!needs.TryGetValue(last, out List<Type> l)) needs[last] = l = new List<Type>();
                        if (!l.Contains(want)) l.Add(want);
                    }
                    last = null;
                } else if (c.Name != "get_Item" && c.Name != "get_gameObject" && c.Name != "get_transform") {
                    last = null;
                }
            } else if (!Passes(op)) {
                last = null;
            }
        }
    }

    // What may stand between a field load and the GetComponent on its object: the element index, an array read.
    static bool Passes(OpCode op) {
        string n = op.Name;
        return n.StartsWith("ldarg") || n.StartsWith("ldloc") || n.StartsWith("ldc.") || n.StartsWith("ldelem") ||
            n.StartsWith("conv") || n == "nop";
    }

    static bool HoldsObject(Type t) {
        Type e = Placeholders.ElementType(t) ?? t;
        return e == typeof(GameObject) || typeof(Component).IsAssignableFrom(e);
    }

    static int OperandSize(OpCode op, byte[] il, int at) {
        switch (op.OperandType) {
            case OperandType.InlineNone: return 0;
            case OperandType.ShortInlineBrTarget: case OperandType.ShortInlineI: case OperandType.ShortInlineVar: return 1;
            case OperandType.InlineVar: return 2;
            case OperandType.InlineI8: case OperandType.InlineR: return 8;
            case OperandType.InlineSwitch: return 4 + 4 * BitConverter.ToInt32(il, at);
            default: return 4;
        }
    }
}
