// Stand-in for the Unity engine (not Unity): Time, Input, Screen, Application, Debug, PlayerPrefs,
// SceneManager and the other static services; the host sets input and screen from outside.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
        public static int frameCount { get { return Engine.frameCount; } }
        static float levelLoadTime;

        internal static void Advance(float dt)
        {
            realtimeSinceStartup += dt;
            // deltaTime is the host's step scaled, with no cap, where Unity limits it to
            // Time.maximumDeltaTime; realtimeSinceStartup also only grows by the host's steps, not
            // by wall-clock time.
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
        internal static void LevelLoaded() { levelLoadTime = time; }
        internal static void Reset() { time = 0; deltaTime = 0; timeScale = 1f; fixedDeltaTime = 0.02f; levelLoadTime = 0; }
    }

    public enum KeyCode { None, Escape, Keypad0 }
    public enum TouchPhase { Began, Stationary }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly Dictionary<string, int> held = new Dictionary<string, int>();   // name -> frame it went down
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static int frame, mouseDownFrame = -1, touchFrame = -1;
        static bool mouseHeld, touching;
        static Vector3 mouse;

        public static void SetKey(string name, bool down)
        {
            name = name.ToLowerInvariant();
            if (down) { if (!held.ContainsKey(name)) held[name] = frame + 1; }
            else held.Remove(name);
        }
        public static void SetAxis(string name, float value) { axes[name] = value; }
        public static void SetMouse(float x, float y, bool? down)
        {
            mouse = new Vector3(x, y, 0);
            if (down == true && !mouseHeld) { mouseHeld = true; mouseDownFrame = frame + 1; }
            if (down == false) mouseHeld = false;
        }
        public static void SetTouch(float x, float y, bool down)
        {
            if (down && !touching) touchFrame = frame + 1;
            touching = down;
            SetMouse(x, y, down); // touches also drive the mouse, as Unity simulates it
        }
        internal static void BeginFrame(int f) { frame = f; }
        internal static void Reset()
        {
            held.Clear(); axes.Clear(); frame = 0; mouseDownFrame = -1; touchFrame = -1;
            mouseHeld = false; touching = false; mouse = Vector3.zero;
        }

        static string Name(KeyCode k) { return k == KeyCode.Keypad0 ? "[0]" : k.ToString().ToLowerInvariant(); }
        /// <summary>
        /// A name that was never set simply gives false here, where Unity throws an
        /// ArgumentException for an unknown key name; buttons below are read as keys of the same
        /// name, not from input settings.
        /// </summary>
        public static bool GetKey(string name) { return held.ContainsKey(name.ToLowerInvariant()); }
        public static bool GetKeyDown(string name) { int f; return held.TryGetValue(name.ToLowerInvariant(), out f) && f == frame; }
        public static bool GetKeyDown(KeyCode k) { return GetKeyDown(Name(k)); }
        public static bool GetButton(string name) { return GetKey(name); }
        public static bool GetButtonDown(string name) { return GetKeyDown(name); }
        /// <summary>
        /// An axis that was never set gives 0, where Unity throws for an axis that is not set up;
        /// the set value comes back unsmoothed, so GetAxis and GetAxisRaw agree.
        /// </summary>
        public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
        public static float GetAxisRaw(string name) { return GetAxis(name); }
        /// <summary>
        /// Only button 0 is tracked, so any other button always reads as up.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseHeld && mouseDownFrame == frame; }
        public static Vector3 mousePosition { get { return mouse; } }
        public static int touchCount { get { return touching ? 1 : 0; } }
        public static Touch GetTouch(int index)
        {
            if (!touching || index != 0) throw new ArgumentException("Index out of bounds.");
            return new Touch { phase = touchFrame == frame ? TouchPhase.Began : TouchPhase.Stationary };
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 800;
        public static int height { get; private set; } = 480;
        public static void SetSize(int w, int h) { width = w; height = h; }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>
        /// Nothing is opened; the address is only printed.
        /// </summary>
        public static void OpenURL(string url) { Engine.Print("open url: " + url); }
        public static void Quit() { Engine.QuitRequested = true; Engine.Print("quit"); }
    }

    public static class Debug
    {
        /// <summary>
        /// Messages appear only while Engine.LogOn is set, where Unity always logs them.
        /// </summary>
        public static void Log(object message) { if (Engine.LogOn) Engine.Print("log: " + message); }
        public static void LogError(object message) { Engine.Error(message == null ? "Null" : message.ToString()); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    // Kept in a plain text file, one "KEY<TAB>TYPE<TAB>VALUE" line a key; FilePath is the setting.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string path = "PlayerPrefs.txt";
        static bool loaded;

        public static string FilePath { get { return path; } set { path = value; loaded = false; } }

        static void Load()
        {
            if (loaded) return;
            loaded = true;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string[] p = line.Split('\t');
                if (p.Length != 3) continue;
                string key = Unescape(p[0]), v = Unescape(p[2]);
                if (p[1] == "int") values[key] = int.Parse(v, CultureInfo.InvariantCulture);
                else if (p[1] == "float") values[key] = float.Parse(v, CultureInfo.InvariantCulture);
                else values[key] = v;
            }
        }
        public static void Save()
        {
            Load();
            var lines = values.Select(kv => Escape(kv.Key) + "\t" + (kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t"
                + Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture) ?? ""));
            File.WriteAllLines(path, lines, new UTF8Encoding(false));
        }
        internal static void Clear() { values.Clear(); loaded = true; }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        public static bool HasKey(string key) { Load(); return values.ContainsKey(key); }
        public static void DeleteKey(string key) { Load(); values.Remove(key); }
        public static void DeleteAll() { Load(); values.Clear(); }
        public static void SetInt(string key, int value) { Load(); values[key] = value; }
        public static void SetFloat(string key, float value) { Load(); values[key] = value; }
        public static void SetString(string key, string value) { Load(); values[key] = value ?? ""; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { Load(); object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { Load(); object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { Load(); object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
    }

    public static class GUI
    {
        static readonly HashSet<string> pressed = new HashSet<string>();
        static HashSet<string> pressing = new HashSet<string>();
        static readonly Dictionary<GameObject, List<string>> labels = new Dictionary<GameObject, List<string>>(), drawing = new Dictionary<GameObject, List<string>>();
        internal static GameObject current;

        public static void Press(string text) { pressed.Add(text); }
        public static IList<string> LabelsOf(GameObject go) { List<string> l; return labels.TryGetValue(go, out l) ? l : new List<string>(); }

        internal static void BeginPass() { pressing = new HashSet<string>(pressed); pressed.Clear(); drawing.Clear(); }
        internal static void EndPass()
        {
            labels.Clear();
            foreach (var kv in drawing) labels[kv.Key] = kv.Value;
            current = null;
        }
        internal static void Reset() { pressed.Clear(); pressing.Clear(); labels.Clear(); drawing.Clear(); }

        static void Record(string text)
        {
            if (current == null) return;
            List<string> l;
            if (!drawing.TryGetValue(current, out l)) drawing[current] = l = new List<string>();
            l.Add(text);
        }
        public static void Label(Rect position, string text) { Record(text); }
        /// <summary>
        /// The rect is ignored: a button reports a click when the host called Press with its exact
        /// text before this pass, so every button drawn with that text reports it.
        /// </summary>
        public static bool Button(Rect position, string text) { Record(text); return pressing.Contains(text); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get { return Array.IndexOf(Engine.BuildScenes, name); } }
    }

    public static class SceneManager
    {
        internal static string activeName = "";
        public static Scene GetActiveScene() { return new Scene { name = activeName }; }
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= Engine.BuildScenes.Length)
                Engine.Error("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings.");
            else Engine.LoadScene(Engine.BuildScenes[sceneBuildIndex]);
        }
    }
}

namespace UnityEngine.UI { internal static class Namespace { } }
namespace UnityEngine.Events { internal static class Namespace { } }
