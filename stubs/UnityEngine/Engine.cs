// Stand-in for the Unity engine (not Unity): the frame loop, messages, coroutines, invokes, destroy and
// scene loading. Engine is this stand-in's own class, used by the host program and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static Action<string> Output = Console.WriteLine;
        public static bool LogOn;
        public static bool QuitRequested;
        public static string[] BuildScenes = new string[0];

        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static string pendingScene;
        internal static int frameCount;
        static float fixedAccumulator;
        internal static bool inFixedStep;

        class InvokeEntry { public MonoBehaviour owner; public string method; public float due, rate; }

        public static void Reset()
        {
            foreach (GameObject g in roots.ToList()) Kill(g);
            roots.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear();
            pendingScene = null; frameCount = 0; fixedAccumulator = 0; QuitRequested = false;
            SceneManagement.SceneManager.activeName = "";
            Time.Reset(); Input.Reset(); GUI.Reset(); PlayerPrefs.Clear();
            foreach (MethodInfo m in ResetHooks) m.Invoke(null, null);
        }
        // Stand-in classes with static state of their own register a static void ResetState() here.
        internal static readonly List<MethodInfo> ResetHooks = new List<MethodInfo>();

        public static GameObject NewObject(string path, bool prefab = false)
        {
            string[] parts = path.Split('/');
            GameObject parent = null, go = null;
            for (int i = 0; i < parts.Length; i++)
            {
                go = null;
                IEnumerable<GameObject> pool = parent == null ? roots.Concat(prefabs) : parent.transform.children.Select(t => t.gameObject);
                foreach (GameObject g in pool) if (g.name == parts[i] && !g.destroyed) { go = g; break; }
                if (go == null || i == parts.Length - 1)
                {
                    go = new GameObject(parts[i], false) { sleeping = true, prefab = prefab && parent == null };
                    anySleeping = true;
                    if (parent != null) { go.transform.parentTransform = parent.transform; parent.transform.children.Add(go.transform); }
                    else if (prefab) prefabs.Add(go);
                    else roots.Add(go);
                }
                parent = go;
            }
            return go;
        }
        static readonly List<GameObject> prefabs = new List<GameObject>();

        public static GameObject FindPath(string path)
        {
            string[] parts = path.Split('/');
            GameObject found = roots.Concat(prefabs).LastOrDefault(g => g.name == parts[0] && !g.destroyed);
            for (int i = 1; i < parts.Length && found != null; i++)
            {
                Transform t = found.transform.Find(parts[i]);
                found = t == null ? null : t.gameObject;
            }
            return found;
        }

        public static string PathOf(GameObject go)
        {
            string p = go.name;
            for (Transform t = go.transform.parentTransform; t != null; t = t.parentTransform) p = t.gameObject.name + "/" + p;
            return p;
        }

        // Every live scene object (roots and their children), in creation order.
        internal static List<GameObject> Live()
        {
            var list = new List<GameObject>();
            foreach (GameObject r in roots.ToArray()) AddTree(r.transform, list);
            return list;
        }
        public static List<GameObject> AllObjects() { return Live(); }
        static void AddTree(Transform t, List<GameObject> list)
        {
            if (t.destroyed) return;
            list.Add(t.gameObject);
            foreach (Transform c in t.children.ToArray()) AddTree(c, list);
        }
        internal static bool IsLive(GameObject root) { return roots.Contains(root); }

        internal static void Adopt(GameObject go)
        {
            roots.Add(go);
            WakeTree(go);
        }
        internal static void Reparented(GameObject go, bool wasRoot, bool isRoot)
        {
            if (wasRoot && !isRoot) { roots.Remove(go); prefabs.Remove(go); }
            if (!wasRoot && isRoot && !go.destroyed) roots.Add(go);
        }

        // Wake what was made from outside: Awake for all of it, then OnEnable, as a loaded scene does.
        internal static bool anySleeping;
        public static void Wake()
        {
            if (!anySleeping) return;
            anySleeping = false;
            var sleepers = Live().Where(g => g.sleeping).ToList();
            foreach (GameObject g in sleepers) g.sleeping = false;
            var comps = sleepers.Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToArray()).ToList();
            foreach (Component c in comps) if (!c.awoken && !c.destroyed) { c.awoken = true; Call(c, "Awake", null); }
            foreach (Component c in comps) TryEnable(c);
        }

        static void WakeTree(GameObject go)
        {
            var objs = new List<GameObject>();
            AddTree(go.transform, objs);
            foreach (GameObject g in objs)
                foreach (Component c in g.components.ToArray()) AwakeAndEnable(c);
        }
        static void AwakeAndEnable(Component c)
        {
            GameObject g = c.gameObject;
            if (g.sleeping || !g.InScene || !g.activeInHierarchy || c.destroyed) return;
            if (!c.awoken) { c.awoken = true; Call(c, "Awake", null); }
            TryEnable(c);
        }
        static void TryEnable(Component c)
        {
            var b = c as Behaviour;
            if (b == null || c.enabledCalled || !b.enabled || c.destroyed || !c.gameObject.activeInHierarchy) return;
            c.enabledCalled = true;
            Call(c, "OnEnable", null);
        }
        static void TryDisable(Component c)
        {
            if (!c.enabledCalled) return;
            c.enabledCalled = false;
            Call(c, "OnDisable", null);
        }

        internal static void Added(Component c)
        {
            foreach (RequireComponent r in c.GetType().GetCustomAttributes(typeof(RequireComponent), true))
                if (c.gameObject.GetComponent(r.type) == null) c.gameObject.AddComponent(r.type);
            AwakeAndEnable(c);
        }
        internal static void EnabledChanged(Behaviour b)
        {
            if (b.enabled) { if (b.awoken) TryEnable(b); } else TryDisable(b);
        }
        internal static void ActiveChanged(GameObject go, bool active)
        {
            var objs = new List<GameObject>();
            AddTree(go.transform, objs);
            foreach (GameObject g in objs)
                foreach (Component c in g.components.ToArray())
                {
                    if (active) AwakeAndEnable(c);
                    else
                    {
                        TryDisable(c);
                        coroutines.RemoveAll(k => k.owner == c);
                    }
                }
        }

        // ---- the frame ----
        public static void Run(float seconds) { Frames((int)Math.Round(seconds * 60f)); }
        public static void Frames(int n) { for (int i = 0; i < n && !QuitRequested; i++) Frame(); }

        public static void Frame()
        {
            Wake();
            frameCount++;
            // Every frame here lasts exactly one sixtieth of a second, so Time.deltaTime never
            // follows real time as it does in Unity.
            Time.Advance(1f / 60f);
            Input.BeginFrame(frameCount);

            foreach (Component c in Behaviours()) if (!c.started) { c.started = true; Call(c, "Start", null); }

            fixedAccumulator += Time.deltaTime;
            float fdt = Time.fixedDeltaTime;
            while (fixedAccumulator >= fdt - 1e-6f && Time.timeScale > 0)
            {
                fixedAccumulator -= fdt;
                float dt = Time.deltaTime; Time.deltaTime = fdt; inFixedStep = true;
                foreach (Component c in Behaviours()) Call(c, "FixedUpdate", null);
                Physics.Step(fdt);
                RunCoroutines(true);
                inFixedStep = false; Time.deltaTime = dt;
                DestroyDue(); // what the physics step destroyed is gone before Update, as in Unity
            }

            foreach (Component c in Behaviours()) Call(c, "Update", null);
            RunInvokes();
            RunCoroutines(false);
            foreach (Component c in Behaviours()) Call(c, "LateUpdate", null);
            GUI.BeginPass();
            // OnGUI runs once per frame for each behaviour here, whereas Unity calls it at least
            // twice a frame (layout and repaint) and again for each input event.
            foreach (Component c in Behaviours()) { GUI.current = c.gameObject; Call(c, "OnGUI", null); }
            GUI.EndPass();
            EndOfFrame();
        }

        static List<Component> Behaviours()
        {
            var list = new List<Component>();
            foreach (GameObject g in Live())
                if (g.activeInHierarchy && !g.sleeping)
                    foreach (Component c in g.components.ToArray())
                        if (c is Behaviour && ((Behaviour)c).enabled && c.awoken && !c.destroyed) list.Add(c);
            return list;
        }

        static void EndOfFrame()
        {
            DestroyDue();
            if (pendingScene != null) LoadSceneNow(pendingScene);
        }

        // Finishes a scene load at once: every root not kept by DontDestroyOnLoad goes.
        public static void LoadSceneNow(string scene)
        {
            pendingScene = null;
            foreach (GameObject g in roots.ToList()) if (!g.keepOnLoad) DestroyNow(g);
            // Only the scene name is recorded and no objects are created for the new scene,
            // whereas Unity instantiates the loaded scene's content.
            SceneManagement.SceneManager.activeName = scene;
            Time.LevelLoaded();
            Output("scene: " + scene);
        }

        static void DestroyDue()
        {
            float now = Time.time;
            foreach (var d in doomed.ToList())
                if (d.Value <= now) { doomed.Remove(d); DestroyNow(d.Key); }
        }

        internal static void LoadScene(string name) { pendingScene = name; }

        internal static void ScheduleDestroy(Object o, float t) { doomed.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }

        internal static void DestroyNow(Object o)
        {
            if (o == null) return;
            var go = o as GameObject;
            if (go != null) { Kill(go); return; }
            var c = o as Component;
            // Destroying a Transform takes its whole GameObject here, whereas Unity refuses to
            // destroy a Transform and logs an error instead.
            if (c is Transform) { Kill(c.gameObject); return; }
            if (c != null)
            {
                TryDisable(c);
                if (c.awoken) Call(c, "OnDestroy", null);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                coroutines.RemoveAll(k => k.owner == c);
                invokes.RemoveAll(k => k.owner == c);
                return;
            }
            o.destroyed = true;
        }
        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
            foreach (Component c in go.components.ToArray())
            {
                TryDisable(c);
                if (c.awoken) Call(c, "OnDestroy", null);
                c.destroyed = true;
                coroutines.RemoveAll(k => k.owner == c);
                invokes.RemoveAll(k => k.owner == c);
            }
            go.destroyed = true;
            Transform p = go.transform.parentTransform;
            if (p != null) p.children.Remove(go.transform);
            roots.Remove(go); prefabs.Remove(go);
        }

        // ---- messages ----
        static readonly Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();
        static MethodInfo[] Methods(Type t, string name)
        {
            string key = t.FullName + ":" + name;
            MethodInfo[] ms;
            if (!methodCache.TryGetValue(key, out ms))
            {
                var list = new List<MethodInfo>();
                for (Type k = t; k != null && k != typeof(MonoBehaviour) && k != typeof(object); k = k.BaseType)
                    list.AddRange(k.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())));
                methodCache[key] = ms = list.ToArray();
            }
            return ms;
        }

        static MethodInfo Pick(Type t, string name, object value)
        {
            MethodInfo[] ms = Methods(t, name);
            if (value != null)
            {
                var one = ms.FirstOrDefault(m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value));
                if (one != null) return one;
            }
            return ms.FirstOrDefault(m => m.GetParameters().Length == 0) ?? ms.FirstOrDefault(m => m.GetParameters().Length == 1);
        }

        // Calls a method by name on one component; an IEnumerator result starts as a coroutine.
        internal static object CallByName(Component c, string name, object value, bool raw)
        {
            MethodInfo m = Pick(c.GetType(), name, value);
            if (m == null) return null;
            object result = null;
            try
            {
                var ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null : new[] { ConvertArg(value, ps[0].ParameterType) };
                result = m.Invoke(m.IsStatic ? null : c, args);
            }
            catch (TargetInvocationException e) { Exception(e.InnerException); return null; }
            catch (ArgumentException e) { Exception(e); return null; }
            if (!raw && result is IEnumerator && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, (IEnumerator)result);
            return result;
        }
        static object ConvertArg(object value, Type t)
        {
            if (value == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(value)) return value;
            try { return System.Convert.ChangeType(value, t, System.Globalization.CultureInfo.InvariantCulture); } catch { return value; }
        }

        internal static bool Call(Component c, string name, object value)
        {
            if (Pick(c.GetType(), name, value) == null) return false;
            CallByName(c, name, value, false);
            return true;
        }

        // SendMessage: every script of the object that has the method gets it.
        internal static bool Send(GameObject go, string name, object value, bool fromGame)
        {
            if (go.destroyed || !go.activeInHierarchy) return false;
            Wake();
            bool any = false;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) any |= Call(c, name, value);
            return any;
        }
        public static bool Send(GameObject go, string name, object value) { return Send(go, name, value, false); }

        internal static void Exception(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Error(e.GetType().Name + ": " + e.Message + FirstFrame(e));
        }
        static string FirstFrame(Exception e)
        {
            string st = e.StackTrace ?? "";
            string line = st.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0) ?? "";
            return line.Length > 0 ? " (" + line + ")" : "";
        }
        internal static void Error(string message) { Output("error: " + message); }
        internal static void Print(string message) { Output(message); }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            Step(co, false);
            if (!co.done) coroutines.Add(co);
            return co;
        }

        static void RunCoroutines(bool fixedStep)
        {
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.done || !coroutines.Contains(co)) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
                if (!Ready(co, fixedStep)) continue;
                Step(co, true);
                if (co.done) coroutines.Remove(co);
            }
        }
        static bool Ready(Coroutine co, bool fixedStep)
        {
            object w = co.waitFor;
            if (w is WaitForFixedUpdate) return fixedStep;
            if (fixedStep) return false;
            if (w is float) return Time.time >= (float)w;
            if (w is Coroutine) return ((Coroutine)w).done;
            return co.frame != frameCount;
        }
        static void Step(Coroutine co, bool resumed)
        {
            co.waitFor = null;
            co.frame = frameCount;
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Exception(e); co.done = true; return; }
                if (!more) { co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
                if (y is WaitForSeconds) co.waitFor = Time.time + ((WaitForSeconds)y).seconds;
                else if (y is Coroutine && !((Coroutine)y).done) co.waitFor = y;
                else if (y is WaitForFixedUpdate) co.waitFor = y;
                return;
            }
            co.done = true;
        }

        // ---- invokes ----
        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            invokes.Add(new InvokeEntry { owner = owner, method = method, due = Time.time + time, rate = rate });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(k => k.owner == owner && (method == null || k.method == method));
        }
        static void RunInvokes()
        {
            float now = Time.time;
            foreach (InvokeEntry e in invokes.OrderBy(k => k.due).ToList())
            {
                if (e.due > now || !invokes.Contains(e)) continue;
                if (e.owner.destroyed) { invokes.Remove(e); continue; }
                if (!e.owner.gameObject.activeInHierarchy) continue;
                if (e.rate > 0) e.due += e.rate; else invokes.Remove(e);
                if (!Call(e.owner, e.method, null)) Error("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
            }
        }
    }
}
