// Stand-in for Unity itself (not Unity): the host program that does Unity's part. It loads the game
// assembly (Game.dll) and the engine stand-in, reads commands from a script file or standard input,
// makes the scene's objects with the game's real components, sets their fields as the Inspector
// would, drives input and time, and prints what the game does. Commands: README.md, "The host".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    class BadLine : Exception { public BadLine(string message) : base(message) { } }

    const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static Assembly game;

    static int Main(string[] args)
    {
        Thread.CurrentThread.CurrentCulture = Inv;
        if (args.Length > 0 && !File.Exists(args[0]))
        {
            Console.Error.WriteLine("error: no script " + args[0]);
            return 1;
        }
        game = Assembly.Load("Game");
        Engine.Reset();
        Engine.Output = Console.WriteLine;
        Engine.LogOn = false;
        PlayerPrefs.FilePath = "PlayerPrefs.txt";
        Screen.SetSize(800, 480);
        TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
        string line;
        for (int n = 1; !Engine.QuitRequested && (line = input.ReadLine()) != null; n++)
        {
            try { Do(line.Trim()); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Console.Out.Flush();
                Console.Error.WriteLine("error: line " + n + ": " + line.Trim() + ": " + e.Message);
                return 1;
            }
        }
        PlayerPrefs.Save(); // as Unity does when the game ends
        return 0;
    }

    static void Do(string line)
    {
        if (line.Length == 0 || line[0] == '#') return;
        List<string> t = Split(line);
        string c = t[0];
        switch (c)
        {
            case "prefsfile": Need(t, 2); PlayerPrefs.FilePath = Unquote(t[1]); break;
            case "seed": Need(t, 2); UnityEngine.Random.Seed(Int(t[1])); break;
            case "screen": Need(t, 3); Screen.SetSize(Int(t[1]), Int(t[2])); break;
            case "scene": Need(t, 2); Engine.LoadSceneNow(t[1]); break;
            case "new":
            case "prefab":
                Need(t, 2, 4);
                GameObject go = Engine.NewObject(t[1], c == "prefab");
                if (t.Count > 2) go.tag = t[2];
                if (t.Count > 3) go.layer = Int(t[3]);
                break;
            case "add":
                Need(t, 3);
                Type type = TypeOf(t[2]);
                if (!typeof(Component).IsAssignableFrom(type)) throw new BadLine(t[2] + " is not a component");
                Serialized(Obj(t[1]).AddComponent(type));
                break;
            case "set": Need(t, 3); Set(t[1], t[2]); break;
            case "pos":
            case "rot":
            case "scale":
                Need(t, 3);
                Transform tr = Obj(t[1]).transform;
                var v = (Vector3)Value(t[2], typeof(Vector3));
                if (c == "pos") tr.localPosition = v;
                else if (c == "rot") tr.localRotation = Quaternion.Euler(v.x, v.y, v.z);
                else tr.localScale = v;
                break;
            case "prefs":
                Need(t, 3);
                int i; float f;
                if (int.TryParse(t[2], NumberStyles.Integer, Inv, out i)) PlayerPrefs.SetInt(t[1], i);
                else if (t[2].Contains(".") && float.TryParse(t[2], NumberStyles.Float, Inv, out f)) PlayerPrefs.SetFloat(t[1], f);
                else PlayerPrefs.SetString(t[1], Unquote(t[2]));
                break;
            case "key": Need(t, 3); Input.SetKey(t[1], Down(t[2])); break;
            case "axis": Need(t, 3); Input.SetAxis(t[1], Float(t[2])); break;
            case "mouse": Need(t, 4); Input.SetMouse(Float(t[1]), Float(t[2]), Down(t[3])); break;
            case "touch": Need(t, 4); Input.SetTouch(Float(t[1]), Float(t[2]), Down(t[3])); break;
            case "click": Need(t, 2); Click(t[1]); break;
            case "gui": Need(t, 2, int.MaxValue); GUI.Press(Unquote(line.Substring(3).Trim())); break;
            case "send":
                Need(t, 3, 4);
                GameObject to = Obj(t[1]);
                Engine.Wake();
                if (t.Count == 3) to.SendMessage(t[2]); else to.SendMessage(t[2], Value(t[3], typeof(object)));
                break;
            case "run": Need(t, 2); Engine.Run(Float(t[1])); break;
            case "frames": Need(t, 2); Engine.Frames(Int(t[1])); break;
            case "log":
                Need(t, 2);
                if (t[1] != "on" && t[1] != "off") throw new BadLine("log takes on or off");
                Engine.LogOn = t[1] == "on";
                break;
            case "print": Print(t); break;
            default: throw new BadLine("unknown command \"" + c + "\"");
        }
    }

    // Words split on spaces; a "quoted text" or a [bracketed list] stays one word.
    static List<string> Split(string s)
    {
        var words = new List<string>();
        for (int i = 0; i < s.Length;)
        {
            if (char.IsWhiteSpace(s[i])) { i++; continue; }
            int start = i, depth = 0;
            bool quoted = false;
            for (; i < s.Length && (quoted || depth > 0 || !char.IsWhiteSpace(s[i])); i++)
            {
                if (s[i] == '"') quoted = !quoted;
                else if (!quoted && s[i] == '[') depth++;
                else if (!quoted && s[i] == ']') depth--;
            }
            if (quoted || depth != 0) throw new BadLine("unclosed quote or bracket");
            words.Add(s.Substring(start, i - start));
        }
        return words;
    }

    static void Need(List<string> t, int min, int max = -1)
    {
        if (t.Count < min || t.Count > (max < 0 ? min : max)) throw new BadLine("wrong number of arguments for " + t[0]);
    }
    static string Unquote(string s) { return s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s; }
    static int Int(string s)
    {
        int i;
        if (!int.TryParse(s, NumberStyles.Integer, Inv, out i)) throw new BadLine("not a whole number: " + s);
        return i;
    }
    static float Float(string s)
    {
        float f;
        if (!float.TryParse(s, NumberStyles.Float, Inv, out f)) throw new BadLine("not a number: " + s);
        return f;
    }
    static bool Down(string s)
    {
        if (s != "down" && s != "up") throw new BadLine("expected down or up: " + s);
        return s == "down";
    }

    static GameObject Obj(string path)
    {
        GameObject go = Engine.FindPath(path);
        if (go == null) throw new BadLine("no object " + path);
        return go;
    }

    // A type by name: the game's first, then the engine's (UnityEngine, UnityEngine.AI, ...).
    static Type FindType(string name)
    {
        foreach (Assembly a in new[] { game, typeof(GameObject).Assembly })
        {
            Type t = a.GetType(name) ?? a.GetTypes().Where(x => x.Name == name).OrderBy(x => x.IsNested).FirstOrDefault();
            if (t != null) return t;
        }
        return null;
    }
    static Type TypeOf(string name)
    {
        Type t = FindType(name);
        if (t == null) throw new BadLine("no type " + name);
        return t;
    }

    // PATH.TYPE.MEMBER (TYPE may be GameObject or Transform) or TYPE.STATICMEMBER; false when the
    // object or its component is missing.
    static bool Resolve(string what, out object target, out Type type, out string member)
    {
        // PATH.TYPE.MEMBER.MEMBER…: a member path, with list indices, down to a plain object (AxleInfo).
        string[] parts = what.Split('.');
        for (int i = 1; i + 2 < parts.Length; i++)
        {
            GameObject owner = Engine.FindPath(string.Join(".", parts, 0, i));
            Type ct = owner == null ? null : FindType(parts[i]);
            object o = ct == null || !typeof(Component).IsAssignableFrom(ct) ? null : owner.GetComponent(ct);
            if (o == null) continue;
            int index;
            for (int k = i + 1; k < parts.Length - 1 && o != null; k++)
                o = o is IList && int.TryParse(parts[k], out index) ? ((IList)o)[index] : Get(o, o.GetType(), parts[k]);
            target = o; type = o == null ? null : o.GetType(); member = parts[parts.Length - 1];
            return o != null;
        }
        int dot = what.LastIndexOf('.');
        if (dot <= 0 || dot == what.Length - 1) throw new BadLine("expected PATH.TYPE.MEMBER or TYPE.MEMBER: " + what);
        member = what.Substring(dot + 1);
        string left = what.Substring(0, dot);
        int dot2 = left.LastIndexOf('.');
        GameObject go = dot2 > 0 ? Engine.FindPath(left.Substring(0, dot2)) : null;
        target = null;
        if (go != null)
        {
            string name = left.Substring(dot2 + 1);
            type = name == "GameObject" ? typeof(GameObject) : TypeOf(name);
            target = type == typeof(GameObject) ? go : (object)go.GetComponent(type);
            if (target == null) return false;
            type = target.GetType();
            return true;
        }
        type = FindType(left);
        if (type != null) return true;
        if (dot2 > 0) return false;
        throw new BadLine("no type " + left);
    }

    static MemberInfo FindMember(Type type, string name)
    {
        for (Type t = type; t != null; t = t.BaseType)
        {
            MemberInfo m = (MemberInfo)t.GetField(name, All) ?? t.GetProperty(name, All);
            if (m != null) return m;
        }
        throw new BadLine(type.Name + " has no member " + name);
    }

    static void Set(string what, string value)
    {
        object target; Type type; string member;
        if (!Resolve(what, out target, out type, out member)) throw new BadLine("no object or component for " + what);
        if (target is GameObject && member == "active") { ((GameObject)target).SetActive((bool)Value(value, typeof(bool))); return; }
        MemberInfo m = FindMember(type, member);
        var f = m as FieldInfo;
        if (f != null) { f.SetValue(target, Value(value, f.FieldType)); return; }
        var p = (PropertyInfo)m;
        if (!p.CanWrite) throw new BadLine(member + " is read-only");
        p.SetValue(target, Value(value, p.PropertyType), null);
    }

    // As a scene loads them: the Inspector's text, array and list fields are empty, not null.
    static void Serialized(Component c)
    {
        // Only fields declared in the game's own classes are filled, and only those of type
        // string, array or List<>, so a field of a serializable plain class stays null in this
        // stub, unlike a scene loaded by Unity, whose serializer gives such a field a new
        // instance.
        for (Type k = c.GetType(); k != null && k.Assembly == game; k = k.BaseType)
            foreach (FieldInfo f in k.GetFields(All))
                if (!f.IsStatic && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized && f.GetValue(c) == null)
                {
                    Type ft = f.FieldType;
                    if (ft == typeof(string)) f.SetValue(c, "");
                    else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
                }
    }

    static object Get(object target, Type type, string member)
    {
        if (target is GameObject && member == "active") return ((GameObject)target).activeSelf;
        MemberInfo m = FindMember(type, member);
        return m is FieldInfo ? ((FieldInfo)m).GetValue(target) : ((PropertyInfo)m).GetValue(target, null);
    }

    // A VALUE for a member of type t: number, true/false, "text", x,y,z, @PATH, TYPE(), [V V ...], null.
    static object Value(string s, Type t)
    {
        if (s == "null")
        {
            if (t.IsValueType) throw new BadLine(t.Name + " cannot be null");
            return null;
        }
        if (s.StartsWith("@"))
        {
            GameObject go = Obj(s.Substring(1));
            if (t.IsAssignableFrom(typeof(GameObject))) return go;
            Component c = typeof(Component).IsAssignableFrom(t) ? go.GetComponent(t) : null;
            if (c == null) throw new BadLine(s.Substring(1) + " has no " + t.Name);
            return c;
        }
        if (s.EndsWith("()"))
        {
            Type at = TypeOf(s.Substring(0, s.Length - 2));
            if (!t.IsAssignableFrom(at)) throw new BadLine(at.Name + " is not a " + t.Name);
            return Activator.CreateInstance(at, true);
        }
        if (s.StartsWith("["))
        {
            Type et = t.IsArray ? t.GetElementType()
                : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
            if (et == null || !s.EndsWith("]")) throw new BadLine("a list needs an array or List<> member, not " + t.Name);
            List<string> items = Split(s.Substring(1, s.Length - 2));
            IList list = t.IsArray ? Array.CreateInstance(et, items.Count) : (IList)Activator.CreateInstance(t);
            for (int i = 0; i < items.Count; i++)
                if (t.IsArray) list[i] = Value(items[i], et); else list.Add(Value(items[i], et));
            return list;
        }
        if (t == typeof(object)) return Guess(s);
        if (s.StartsWith("\"") || t == typeof(string))
        {
            if (t != typeof(string)) throw new BadLine(t.Name + " is not text");
            return Unquote(s);
        }
        if (t == typeof(bool))
        {
            if (s != "true" && s != "false") throw new BadLine("expected true or false: " + s);
            return s == "true";
        }
        if (t.IsEnum) return Enum.Parse(t, s, true);
        if (t.IsPrimitive)
        {
            try { return Convert.ChangeType(s, t, Inv); }
            catch (FormatException) { throw new BadLine("not a " + t.Name + ": " + s); }
        }
        if (t.IsValueType && s.Contains(","))
        {
            object[] nums = s.Split(',').Select(x => (object)Float(x)).ToArray();
            ConstructorInfo ctor = t.GetConstructor(Enumerable.Repeat(typeof(float), nums.Length).ToArray());
            if (ctor != null) return ctor.Invoke(nums);
        }
        throw new BadLine("cannot make a " + t.Name + " of " + s);
    }

    // A message argument, typed from how it is written.
    static object Guess(string s)
    {
        int i; float f;
        if (s == "true" || s == "false") return s == "true";
        if (int.TryParse(s, NumberStyles.Integer, Inv, out i)) return i;
        if (float.TryParse(s, NumberStyles.Float, Inv, out f)) return f;
        if (s.StartsWith("@")) return Value(s, typeof(GameObject));
        if (s.Contains(",") && !s.StartsWith("\"")) return Value(s, typeof(Vector3));
        return Unquote(s);
    }

    static string Show(object v)
    {
        if (v == null || (v is UnityEngine.Object && (UnityEngine.Object)v == null)) return "null";
        if (v is IEnumerable && !(v is string) && !(v is UnityEngine.Object))
            return "[" + string.Join(" ", ((IEnumerable)v).Cast<object>().Select(Show)) + "]";
        return Convert.ToString(v, Inv);
    }

    static void Print(List<string> t)
    {
        Need(t, 2, 3);
        string what = string.Join(" ", t.Skip(1)), value = null;
        if (t[1] == "prefs" || t[1] == "text") Need(t, 3); else Need(t, 2);
        if (t[1] == "prefs")
        {
            string key = t[2];
            if (PlayerPrefs.HasKey(key))
                value = PlayerPrefs.GetString(key, null)
                    ?? (PlayerPrefs.GetInt(key, 0) == PlayerPrefs.GetInt(key, 1) ? Show(PlayerPrefs.GetInt(key)) : Show(PlayerPrefs.GetFloat(key)));
        }
        else if (t[1] == "text")
        {
            GameObject go = Engine.FindPath(t[2]);
            if (go != null) value = Text(go);
        }
        else if (t[1] == "scene") value = SceneManager.GetActiveScene().name;
        else if (t[1] == "objects")
        {
            foreach (GameObject go in Engine.AllObjects())
                Console.WriteLine(Engine.PathOf(go) + "  tag=" + go.tag + " layer=" + go.layer + " active=" + go.activeSelf
                    + " position=" + go.transform.position + "  " + string.Join(" ", go.GetComponents<Component>().Select(c => c.GetType().Name)));
            return;
        }
        else
        {
            object target; Type type; string member;
            if (Resolve(t[1], out target, out type, out member)) value = Show(Get(target, type, member));
        }
        Console.WriteLine(what + " = " + (value ?? "<none>"));
    }

    // The text shown on an object: a TextMesh, GUIText or other text component, else its OnGUI labels.
    static string Text(GameObject go)
    {
        foreach (Component c in go.GetComponents<Component>())
        {
            PropertyInfo p = c.GetType().GetProperty("text", BindingFlags.Public | BindingFlags.Instance);
            FieldInfo f = c.GetType().GetField("text", BindingFlags.Public | BindingFlags.Instance);
            if (p != null && p.PropertyType == typeof(string)) return (string)p.GetValue(c, null);
            if (f != null && f.FieldType == typeof(string)) return (string)f.GetValue(c);
        }
        IList<string> labels = GUI.LabelsOf(go);
        return labels.Count > 0 ? string.Join(" | ", labels) : null;
    }

    // Mouse button 0 down for one frame where the first enabled camera that has PATH in view sees it.
    static void Click(string path)
    {
        GameObject go = Obj(path);
        Engine.Wake();
        foreach (Camera cam in Camera.allCameras)
        {
            Vector3 p = cam.WorldToScreenPoint(go.transform.position);
            if (p.z <= 0 || p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height) continue;
            Input.SetMouse(p.x, p.y, true);
            Engine.Frame();
            Input.SetMouse(p.x, p.y, false);
            return;
        }
        Console.WriteLine("error: click " + path + ": no enabled camera has it in view");
    }
}
