// Stand-in for the Unity engine (not Unity): UnityEngine.Object, with Unity's "destroyed equals null" rule.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objName = "";

        public virtual string name { get { return objName; } set { objName = value; } }

        public static implicit operator bool(Object o) { return !IsNull(o); }
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && IsNull(this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// The type is written by its short name here, as in "Cube (GameObject)"; Unity writes the
        /// full name, "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object o) { Destroy(o, 0f); }
        public static void Destroy(Object o, float t)
        {
            if (IsNull(o)) return;
            Engine.ScheduleDestroy(o, t);
        }
        public static void DestroyImmediate(Object o) { Engine.DestroyNow(o); }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Clone(original, null);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Clone(original, (Action<GameObject>)(g => { g.transform.position = position; g.transform.rotation = rotation; }));
        }

        static T Clone<T>(T original, Action<GameObject> place) where T : Object
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(src, map);
            copy.transform.parentTransform = null;
            copy.transform.localPosition = src.transform.position;
            copy.transform.localRotation = src.transform.rotation;
            copy.name = src.name + "(Clone)";
            foreach (var pair in map) if (pair.Value is Component) Repoint(pair.Value, map);
            if (place != null) place(copy);
            Engine.Adopt(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, false);
            map[src] = go;
            go.tag = src.tag; go.layer = src.layer; go.activeSelfFlag = src.activeSelfFlag;
            foreach (Component c in src.components)
            {
                if (c is Transform)
                {
                    Transform t = go.transform, s = (Transform)c;
                    t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
                    map[s] = t;
                    continue;
                }
                Component k = c.CloneComponent();
                k.gameObjectRef = go;
                k.awoken = false; k.started = false; k.enabledCalled = false;
                go.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in src.transform.children.ToArray())
            {
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.parentTransform = go.transform;
                go.transform.children.Add(cc.transform);
            }
            return go;
        }

        static void Repoint(Object o, Dictionary<Object, Object> map)
        {
            for (Type t = o.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(o);
                    if (v is Object)
                    {
                        Object mapped;
                        if (map.TryGetValue((Object)v, out mapped)) f.SetValue(o, mapped);
                    }
                    else if (v is Array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        var arr = (Array)((Array)v).Clone();
                        for (int i = 0; i < arr.Length; i++)
                        {
                            Object e = arr.GetValue(i) as Object, mapped;
                            if (!ReferenceEquals(e, null) && map.TryGetValue(e, out mapped)) arr.SetValue(mapped, i);
                        }
                        f.SetValue(o, arr);
                    }
                    else if (v is System.Collections.IList && !(v is Array) && f.FieldType.IsGenericType)
                    {
                        var src = (System.Collections.IList)v;
                        var list = (System.Collections.IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in src)
                        {
                            Object mapped;
                            list.Add(e is Object && map.TryGetValue((Object)e, out mapped) ? mapped : e);
                        }
                        f.SetValue(o, list);
                    }
                }
        }
    }
}
