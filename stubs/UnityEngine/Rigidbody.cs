// Stand-in for the Unity engine (not Unity): Rigidbody, ConstantForce and CharacterController, moved by
// the plain physics of Physics.cs (gravity, forces, velocity, resting on what is under them).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity = Vector3.zero;
        public Vector3 angularVelocity = Vector3.zero;
        public float mass = 1f;
        public bool isKinematic;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
        public Vector3 centerOfMass = Vector3.zero;

        Vector3 push = Vector3.zero, spin = Vector3.zero; // velocity changes waiting for the next step
        internal Vector3 stepVelocity = Vector3.zero;     // velocity as the last step began, for collisions

        Vector3 Change(Vector3 f, ForceMode mode)
        {
            if (mode == ForceMode.Force) return f * (Time.fixedDeltaTime / mass);
            if (mode == ForceMode.Acceleration) return f * Time.fixedDeltaTime;
            if (mode == ForceMode.Impulse) return f / mass;
            return f;
        }

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode) { push += Change(force, mode); }
        public void AddTorque(Vector3 torque) { AddTorque(torque, ForceMode.Force); }
        public void AddTorque(Vector3 torque, ForceMode mode) { spin += Change(torque, mode); }
        public void AddTorque(float x, float y, float z) { AddTorque(new Vector3(x, y, z)); }

        // Pushes away from the explosion (seen upwardsModifier below where it is), falling off to
        // nothing at radius.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            AddExplosionForce(explosionForce, explosionPosition, explosionRadius, upwardsModifier, ForceMode.Force);
        }
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
        {
            // Distance and direction are measured from the transform's position, where Unity
            // measures to the closest point on the body's colliders; no torque is added either.
            Vector3 p = transform.position;
            float distance = Vector3.Distance(p, explosionPosition);
            if (explosionRadius > 0 && distance > explosionRadius) return;
            Vector3 dir = (p - (explosionPosition - new Vector3(0, upwardsModifier, 0))).normalized;
            if (dir == Vector3.zero) dir = Vector3.up;
            float falloff = explosionRadius > 0 ? 1f - distance / explosionRadius : 1f;
            AddForce(dir * (explosionForce * falloff), mode);
        }

        internal void Step(float dt, List<Collider> all)
        {
            stepVelocity = velocity;
            if (isKinematic) { push = spin = Vector3.zero; return; }
            // No drag or angular drag is applied, so spin never dies down on its own, where Unity
            // slows bodies by their drag (angular drag 0.05 by default) each step.
            velocity += push;
            angularVelocity += spin;
            push = spin = Vector3.zero;
            if (useGravity) velocity += Physics.gravity * dt;
            ConstantForce cf = gameObject.GetComponent<ConstantForce>();
            if (cf != null && cf.enabled) velocity += cf.force * (dt / mass);
            for (int i = 0; i < 3; i++)
            {
                if (((int)constraints & (2 << i)) != 0) velocity[i] = 0;
                if (((int)constraints & (16 << i)) != 0) angularVelocity[i] = 0;
            }
            if (angularVelocity.magnitude > 7f) angularVelocity = angularVelocity.normalized * 7f; // Unity's maxAngularVelocity

            List<Collider> own = all.FindAll(c => c.Body() == this);
            Bounds before;
            float mid = Physics.Box(own, out before) ? before.center.y : float.NegativeInfinity;
            transform.position += velocity * dt;
            float w = angularVelocity.magnitude;
            if (w > 0) transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity / w) * transform.rotation;
            if (Physics.Land(transform, own, mid, all) && velocity.y < 0) velocity.y = 0;
        }
    }

    public class ConstantForce : Behaviour
    {
        public Vector3 force = Vector3.zero;
    }

    public class CharacterController : Collider
    {
        float fall; // vertical speed from gravity

        // Moves at speed (per second, y ignored) and falls under gravity; returns whether it stands on something.
        public bool SimpleMove(Vector3 speed)
        {
            float dt = Time.deltaTime;
            fall += Physics.gravity.y * dt;
            var own = new List<Collider>(gameObject.GetComponents<Collider>());
            Bounds before;
            float mid = Physics.Box(own, out before) ? before.center.y : float.NegativeInfinity;
            transform.position += new Vector3(speed.x, fall, speed.z) * dt;
            bool grounded = Physics.Land(transform, own, mid, Physics.Colliders());
            if (grounded) fall = 0;
            return grounded;
        }
    }
}
