// The host's part, what Unity's player does: it loads the scenes, runs the frames and turns a user's
// typed commands, one a line, into taps, calls, sets, touches and triggers (../shared/DESIGN.md).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Reads commands from standard input and turns each one into a scene load, frames, taps,
/// reflective calls and field sets, then prints the result. Objects are found by name through
/// Host.Objects. Refused is the expected-failure path that Run prints.
/// </summary>
public static class Shell
{
    /// <summary>
    /// Covers instance members of any access. Call, Set, Field and Show use it.
    /// </summary>
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>
    /// Thrown for a command that cannot be carried out. Run prints its message and goes on.
    /// </summary>
    class Refused : Exception
    {
        public Refused(string message) : base(message) { }
    }

    /// <summary>
    /// Echoes each line with "&gt; " before running it, so every result follows its command. The
    /// loop stops at end of input.
    /// </summary>
    public static void Main()
    {
        Start();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine("> " + line);
            Run(line);
        }
    }

    /// <summary>
    /// Register must come first, because load checks Host.HasScene.
    /// </summary>
    public static void Start()
    {
        Scenes.Register();
        Run("load MainMenu");
    }

    /// <summary>Carries out one command; one it can't take prints a line saying why.</summary>
    public static void Run(string line)
    {
        // Runs of spaces collapse, so a blank line gives no words and does nothing.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (w.Length > 0) Do(w);
        }
        catch (Exception e) when (e is Refused || e is FormatException || e is OverflowException)
        {
            Console.WriteLine(e.Message);
        }
    }

    static void Do(string[] w)
    {
        w = JoinName(w);
        switch (w[0])
        {
            case "load":
                // Arg refuses a missing name before w[1] is read.
                if (!Host.HasScene(Arg(w, 1))) throw new Refused("no scene " + w[1]);
                SceneManager.LoadScene(w[1]);
                Frames(2);
                Console.WriteLine("scene " + Application.loadedLevelName);
                break;
            case "wait":
                // Converts seconds to frames. With a frame time of 0.02, wait 0.5 runs 25 frames.
                Frames((int)Math.Round(Number(Arg(w, 1)) / Host.FrameTime));
                break;
            case "click":
                Button button = Find(Arg(w, 1)).GetComponent<Button>() ?? throw new Refused(w[1] + " is not a button");
                Console.WriteLine(Host.Tap(button) ? "tapped " + w[1] : w[1] + " ignores the tap (inactive or not interactable)");
                break;
            case "call":
                // Every word after the method name is passed as an argument.
                Call(Find(Arg(w, 1)), Arg(w, 2), w.Skip(3).ToArray());
                break;
            case "set":
                Set(Find(Arg(w, 1)), Arg(w, 2), Arg(w, 3));
                break;
            case "trigger":
                Console.WriteLine(Host.Trigger(Find(Arg(w, 1)), Arg(w, 2)) ? w[1] + " touches " + w[2] : "no active collider tagged " + w[2]);
                break;
            case "swipe":
                Host.Swipe(Number(Arg(w, 1)), Number(Arg(w, 2)));
                Frames(2);
                break;
            case "drag":
                Host.Drag(Number(Arg(w, 1)));
                Frames(1);
                break;
            case "show":
                Show(Find(Arg(w, 1)));
                break;
            case "prefs":
                // Three or more words set a pref, with the value re-joined by spaces. Fewer words
                // list every pref, sorted by ordinal key order.
                if (w.Length > 2) SetPref(w[1], string.Join(" ", w.Skip(2)));
                else
                    foreach (var pref in Host.Prefs.OrderBy(p => p.Key, StringComparer.Ordinal))
                        Console.WriteLine(pref.Key + " = " + Format(pref.Value));
                break;
            default:
                throw new Refused("unknown command " + w[0]);
        }
    }

    /// <summary>Joins the words that name an object with spaces in its name, e.g. Main Camera; a name#k word ends the name.</summary>
    static string[] JoinName(string[] w)
    {
        // Tries the longest span first, and only spans of two or more words. Example: "show Main
        // Camera" joins to "Main Camera" when an object has that name. If nothing matches, the
        // words stay as they are.
        for (int j = w.Length; j > 2; j--)
        {
            string name = string.Join(" ", w.Skip(1).Take(j - 1));
            string[] parts = name.Split('#');
            if (!parts.Skip(1).Any(k => k.Contains(' ')) && Host.Objects.Any(g => g.name == parts[0]))
                return new[] { w[0], name }.Concat(w.Skip(j)).ToArray();
        }
        return w;
    }

    static string Arg(string[] w, int i) => i < w.Length ? w[i] : throw new Refused(w[0] + ": missing argument " + i);
    /// <summary>
    /// Uses the invariant culture, so a decimal is always written with a dot, as in 1.5.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Host.Frame();
    }

    /// <summary>name, or name#k for the k-th active object of that name; a plain name prefers an
    /// active object.</summary>
    public static GameObject Find(string spec)
    {
        string[] parts = spec.Split('#');
        var all = Host.Objects.Where(g => g.name == parts[0]).ToList();
        var active = all.Where(g => g.activeInHierarchy).ToList();
        // A ?: binds looser than ??, so the fallback to an inactive object applies only to a plain
        // name. With #k, k counts from 1 among active objects only, and a bad k throws
        // FormatException, which Run prints.
        GameObject found = parts.Length > 1 ? active.ElementAtOrDefault(int.Parse(parts[1]) - 1) : active.FirstOrDefault() ?? all.FirstOrDefault();
        return found ?? throw new Refused("no object " + spec);
    }

    /// <summary>
    /// Matches the component by its simple type name and takes the first one.
    /// </summary>
    static Component Part(GameObject g, string type) =>
        g.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == type) ?? throw new Refused(g.name + " has no " + type);

    /// <summary>What a scene event, animation event or SendMessage calls, whatever its access.</summary>
    static void Call(GameObject g, string member, string[] args)
    {
        // A member of the form Type.Method names the component and the method. A single word
        // serves as both.
        string[] cm = member.Split('.');
        Component c = Part(g, cm[0]);
        // Takes the first method with that name and argument count. Each argument word is then
        // parsed to its parameter's type.
        MethodInfo m = c.GetType().GetMethods(Any).FirstOrDefault(x => x.Name == cm.Last() && x.GetParameters().Length == args.Length)
            ?? throw new Refused(cm[0] + " has no method " + cm.Last() + " taking " + args.Length);
        object[] values = m.GetParameters().Select((p, i) => Parse(args[i], p.ParameterType)).ToArray();
        object result;
        try { result = m.Invoke(c, values); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return; }
        // An IEnumerator result runs as a coroutine on that component. Any other non-void result
        // is printed.
        if (result is IEnumerator steps) ((MonoBehaviour)c).StartCoroutine(steps);
        else if (m.ReturnType != typeof(void)) Console.WriteLine(Format(result));
    }

    /// <summary>A value set from outside the scripts, as the Inspector or Invector's combat sets it.</summary>
    static void Set(GameObject g, string member, string value)
    {
        // Looks for a field first, then a property. The value is read back and printed after the
        // set.
        string[] cm = member.Split('.');
        Component c = Part(g, cm[0]);
        FieldInfo f = Field(c.GetType(), cm.Last());
        PropertyInfo p = f == null ? c.GetType().GetProperty(cm.Last(), Any) ?? throw new Refused(cm[0] + " has no " + cm.Last()) : null;
        if (f != null) f.SetValue(c, Parse(value, f.FieldType));
        else p.SetValue(c, Parse(value, p.PropertyType));
        Console.WriteLine(g.name + " " + member + " = " + Format(f != null ? f.GetValue(c) : p.GetValue(c)));
    }

    /// <summary>
    /// Walks up the base types, because GetField on a derived type does not return a base class's
    /// private fields. Scenes' Set uses this too.
    /// </summary>
    public static FieldInfo Field(Type type, string name)
    {
        for (Type t = type; t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
            if (f != null) return f;
        }
        return null;
    }

    /// <summary>
    /// Reads int, float, bool, string, "x,y,z" vectors, and a RaycastHit holding only a point.
    /// Objects, transforms and components are found through Find. Enums are read by name.
    /// </summary>
    static object Parse(string s, Type t)
    {
        if (t == typeof(int)) return int.Parse(s, CultureInfo.InvariantCulture);
        if (t == typeof(float)) return Number(s);
        if (t == typeof(bool)) return bool.Parse(s);
        if (t == typeof(string)) return s;
        if (t == typeof(Vector3))
        {
            float[] v = s.Split(',').Select(Number).ToArray();
            return v.Length == 3 ? new Vector3(v[0], v[1], v[2]) : throw new Refused("x,y,z expected: " + s);
        }
        if (t == typeof(RaycastHit)) return new RaycastHit { point = (Vector3)Parse(s, typeof(Vector3)) };
        if (t == typeof(GameObject)) return Find(s);
        if (t == typeof(Transform)) return Find(s).transform;
        if (typeof(Component).IsAssignableFrom(t)) return Find(s).GetComponent(t);
        if (t.IsEnum) return Enum.Parse(t, s);
        throw new Refused("can't read " + s + " as " + t.Name);
    }

    static void SetPref(string key, string value)
    {
        // Tries int first, then float, then string: "3" is stored as an int, "3.5" as a float,
        // "on" as a string.
        if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) PlayerPrefs.SetInt(key, i);
        else if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) PlayerPrefs.SetFloat(key, f);
        else PlayerPrefs.SetString(key, value);
        Console.WriteLine(key + " = " + value);
    }

    /// <summary>Active state, transform, and each component's public and serialized fields.</summary>
    static void Show(GameObject g)
    {
        Transform t = g.transform;
        Console.WriteLine(g.name + ": " + (g.activeInHierarchy ? "active" : "inactive") + ", tag " + g.tag + ", position " + t.position
            + ", rotation " + t.eulerAngles + ", scale " + t.localScale + (t.parent ? ", parent " + t.parent.name : "") + ", children " + t.childCount);
        foreach (Component c in g.GetComponents<Component>().Where(c => c.GetType() != typeof(Transform)))
        {
            var fields = Enumerable.Empty<FieldInfo>();
            // Collects the fields declared on each type from the component's own type up to
            // Component, keeping those Host.Serialized accepts.
            for (Type type = c.GetType(); type != typeof(Component); type = type.BaseType)
                fields = fields.Concat(type.GetFields(Any | BindingFlags.DeclaredOnly).Where(Host.Serialized));
            Console.WriteLine("  " + c.GetType().Name + (c is Behaviour b && !b.enabled ? " (disabled)" : "") + ": "
                + string.Join(", ", fields.Select(f => f.Name + "=" + Format(f.GetValue(c)))));
        }
    }

    static string Format(object value)
    {
        // A Unity object prints by its name. One that tests false prints as null. Arrays print
        // element by element.
        if (value is UnityEngine.Object o) return o ? o.name : "null";
        if (value is Array a) return "[" + string.Join(", ", a.Cast<object>().Select(Format)) + "]";
        return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
