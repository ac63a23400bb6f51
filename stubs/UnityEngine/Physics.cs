// Stand-in for the Unity engine (not Unity): plain physics on world axis-aligned boxes. Each fixed step
// rigidbodies take gravity, forces and velocity and rest on the top of a non-trigger collider under
// them; overlapping colliders (one side with a Rigidbody) raise OnCollision*/OnTrigger* on both sides.
// There is no other collision response.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<Pair> ignored = new HashSet<Pair>();
        static HashSet<Pair> touching = new HashSet<Pair>();

        static Physics() { Engine.ResetHooks.Add(typeof(Physics).GetMethod("ResetState", BindingFlags.Static | BindingFlags.NonPublic)); }
        static void ResetState() { gravity = new Vector3(0, -9.81f, 0); ignored.Clear(); touching.Clear(); }

        struct Pair : IEquatable<Pair>
        {
            public Collider a, b;
            public bool trigger;
            public Pair(Collider a, Collider b, bool trigger) { this.a = a; this.b = b; this.trigger = trigger; }
            public bool Equals(Pair o)
            {
                return trigger == o.trigger && (ReferenceEquals(a, o.a) && ReferenceEquals(b, o.b) || ReferenceEquals(a, o.b) && ReferenceEquals(b, o.a));
            }
            public override int GetHashCode() { return RuntimeHelpers.GetHashCode(a) ^ RuntimeHelpers.GetHashCode(b); }
        }

        public static void IgnoreCollision(Collider a, Collider b, bool ignore = true)
        {
            if (ignore) ignored.Add(new Pair(a, b, false)); else ignored.Remove(new Pair(a, b, false));
        }
        internal static bool Ignored(Collider a, Collider b) { return ignored.Contains(new Pair(a, b, false)); }

        // The colliders taking part now, in scene order.
        internal static List<Collider> Colliders()
        {
            var list = new List<Collider>();
            foreach (GameObject g in Engine.Live())
                foreach (Component c in g.components.ToArray())
                    if (c is Collider && ((Collider)c).Live) list.Add((Collider)c);
            return list;
        }

        internal static void Step(float dt)
        {
            List<Collider> all = Colliders();
            foreach (GameObject g in Engine.Live())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (c is Rigidbody && !c.destroyed) ((Rigidbody)c).Step(dt, all);

            var bodies = new Rigidbody[all.Count];
            for (int i = 0; i < all.Count; i++) bodies[i] = all[i].Body();
            var now = new HashSet<Pair>();
            var order = new List<Pair>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    if (bodies[i] == null && bodies[j] == null || ReferenceEquals(bodies[i], bodies[j]) || Ignored(all[i], all[j])) continue;
                    if (!Overlap(all[i].bounds, all[j].bounds, -1e-3f)) continue;
                    var p = new Pair(all[i], all[j], all[i].isTrigger || all[j].isTrigger);
                    if (now.Add(p)) order.Add(p);
                }
            var gone = new List<Pair>();
            foreach (Pair p in touching) if (!now.Contains(p) && p.a != null && p.b != null) gone.Add(p);
            var before = touching;
            touching = now;
            foreach (Pair p in order) Raise(p, before.Contains(p) ? "Stay" : "Enter");
            foreach (Pair p in gone) Raise(p, "Exit");
        }

        static void Raise(Pair p, string phase)
        {
            if (p.trigger)
            {
                Tell(p.a, "OnTrigger" + phase, p.b);
                Tell(p.b, "OnTrigger" + phase, p.a);
            }
            else
            {
                Tell(p.a, "OnCollision" + phase, Hit(p.a, p.b));
                Tell(p.b, "OnCollision" + phase, Hit(p.b, p.a));
            }
        }

        // The message goes to the collider's object and, as in Unity, to its Rigidbody's object.
        static void Tell(Collider c, string message, object arg)
        {
            Engine.Send(c.gameObject, message, arg);
            Rigidbody rb = c.Body();
            if (rb != null && rb.gameObject != c.gameObject) Engine.Send(rb.gameObject, message, arg);
        }

        static Collision Hit(Collider self, Collider other)
        {
            Rigidbody rs = self.Body(), ro = other.Body();
            Vector3 v = (ro != null ? ro.stepVelocity : Vector3.zero) - (rs != null ? rs.stepVelocity : Vector3.zero);
            Bounds a = self.bounds, b = other.bounds;
            Vector3 lo = new Vector3(Math.Max(a.min.x, b.min.x), Math.Max(a.min.y, b.min.y), Math.Max(a.min.z, b.min.z));
            Vector3 hi = new Vector3(Math.Min(a.max.x, b.max.x), Math.Min(a.max.y, b.max.y), Math.Min(a.max.z, b.max.z));
            // Only one contact point is reported, the centre of the box where the two bounds
            // overlap; Unity reports the contact points of the real shapes.
            return new Collision(other, ro, v, new[] { new ContactPoint((lo + hi) * 0.5f) });
        }

        // Boxes overlap by more than margin on every axis (a negative margin lets touching count).
        internal static bool Overlap(Bounds a, Bounds b, float margin)
        {
            for (int i = 0; i < 3; i++)
                if (Math.Min(a.max[i], b.max[i]) - Math.Max(a.min[i], b.min[i]) <= margin) return false;
            return true;
        }

        // Puts the non-trigger colliders in own (all on transform t) on the top of the highest non-trigger
        // collider under them: one whose top is between their bottom now and their middle height before
        // the move (prevMid). Returns whether they stand on something.
        internal static bool Land(Transform t, List<Collider> own, float prevMid, List<Collider> all)
        {
            Bounds box;
            if (!Box(own, out box)) return false;
            float top = float.NegativeInfinity;
            foreach (Collider c in all)
            {
                if (c.isTrigger || own.Contains(c)) continue;
                Bounds b = c.bounds;
                if (b.max.y < box.min.y || b.max.y > prevMid || b.max.y <= top) continue;
                if (b.max.x - box.min.x <= 1e-4f || box.max.x - b.min.x <= 1e-4f || b.max.z - box.min.z <= 1e-4f || box.max.z - b.min.z <= 1e-4f) continue;
                if (own.Exists(o => Ignored(o, c))) continue;
                top = b.max.y;
            }
            if (float.IsNegativeInfinity(top)) return false;
            t.position += new Vector3(0, top - box.min.y, 0);
            return true;
        }

        // The world box around the live non-trigger colliders of a list.
        internal static bool Box(List<Collider> own, out Bounds box)
        {
            box = new Bounds();
            bool any = false;
            foreach (Collider c in own)
            {
                if (c.isTrigger || !c.Live) continue;
                Bounds b = c.bounds;
                if (!any) { box = b; any = true; continue; }
                Vector3 lo = new Vector3(Math.Min(box.min.x, b.min.x), Math.Min(box.min.y, b.min.y), Math.Min(box.min.z, b.min.z));
                Vector3 hi = new Vector3(Math.Max(box.max.x, b.max.x), Math.Max(box.max.y, b.max.y), Math.Max(box.max.z, b.max.z));
                box = new Bounds((lo + hi) * 0.5f, hi - lo);
            }
            return any;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, Mathf.Infinity); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            List<RaycastHit> hits = Cast(origin, direction, maxDistance);
            hitInfo = hits.Count > 0 ? hits[0] : new RaycastHit();
            return hits.Count > 0;
        }
        public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray.origin, ray.direction, Mathf.Infinity); }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity)
        {
            return Cast(origin, direction, maxDistance).ToArray();
        }

        // Hits along a ray, nearest first. As in Unity, a box holding the origin is not hit, and
        // objects on layer 2 ("Ignore Raycast") are skipped.
        internal static List<RaycastHit> Cast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            Vector3 d = direction.normalized;
            var hits = new List<RaycastHit>();
            if (d == Vector3.zero) return hits;
            foreach (Collider c in Colliders())
            {
                if (c.gameObject.layer == 2) continue;
                Bounds b = c.bounds;
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                int axis = -1;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(d[i]) < 1e-8f)
                    {
                        if (origin[i] < b.min[i] || origin[i] > b.max[i]) near = float.PositiveInfinity;
                        continue;
                    }
                    float t1 = (b.min[i] - origin[i]) / d[i], t2 = (b.max[i] - origin[i]) / d[i];
                    if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                    if (t1 > near) { near = t1; axis = i; }
                    if (t2 < far) far = t2;
                }
                if (axis < 0 || near > far || near < 0 || near > maxDistance) continue;
                Vector3 n = Vector3.zero;
                n[axis] = d[axis] > 0 ? -1f : 1f;
                hits.Add(new RaycastHit(c, origin + d * near, n, near));
            }
            hits.Sort((x, y) => x.dist.CompareTo(y.dist));
            return hits;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            var list = new List<Collider>();
            foreach (Collider c in Colliders())
            {
                Bounds b = c.bounds;
                // The nearest point is taken on the collider's world box, so a sphere close to the
                // corner of a round or rotated collider can count here when it would not in Unity,
                // which tests the real shape.
                Vector3 p = new Vector3(Mathf.Clamp(position.x, b.min.x, b.max.x), Mathf.Clamp(position.y, b.min.y, b.max.y), Mathf.Clamp(position.z, b.min.z, b.max.z));
                if ((p - position).sqrMagnitude <= radius * radius) list.Add(c);
            }
            return list.ToArray();
        }
    }

    public struct RaycastHit
    {
        Collider hitCollider;
        Vector3 hitPoint, hitNormal;
        internal float dist;
        internal RaycastHit(Collider c, Vector3 point, Vector3 normal, float distance) { hitCollider = c; hitPoint = point; hitNormal = normal; dist = distance; }
        public Collider collider { get { return hitCollider; } }
        public Vector3 point { get { return hitPoint; } }
        public Vector3 normal { get { return hitNormal; } }
        // As in Unity: the Rigidbody's transform when the collider moves with one.
        public Transform transform
        {
            get
            {
                if (hitCollider == null) return null;
                Rigidbody rb = hitCollider.Body();
                return rb != null ? rb.transform : hitCollider.transform;
            }
        }
    }

    public class Collision
    {
        readonly Collider other;
        readonly Rigidbody body;
        readonly Vector3 velocity;
        readonly ContactPoint[] points;
        internal Collision(Collider other, Rigidbody body, Vector3 relativeVelocity, ContactPoint[] contacts)
        {
            this.other = other; this.body = body; velocity = relativeVelocity; points = contacts;
        }
        public Vector3 relativeVelocity { get { return velocity; } }
        public ContactPoint[] contacts { get { return points; } }
        // As in Unity: the other side's Rigidbody object when it has one, else its collider's.
        public GameObject gameObject { get { return body != null ? body.gameObject : other.gameObject; } }
        public Transform transform { get { return body != null ? body.transform : other.transform; } }
    }

    public struct ContactPoint
    {
        Vector3 p;
        internal ContactPoint(Vector3 point) { p = point; }
        public Vector3 point { get { return p; } }
    }
}
