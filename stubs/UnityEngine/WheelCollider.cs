// Stand-in for the Unity engine (not Unity): WheelCollider holds its state and tells whether a collider is
// below it within its radius and suspension. It does not drive, steer or brake anything and is not a box.
namespace UnityEngine
{
    public class WheelCollider : Collider
    {
        public float radius = 0.5f;
        public float suspensionDistance = 0.3f;
        public float motorTorque, brakeTorque, steerAngle;
        public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { stiffness = 1f };
        public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { stiffness = 1f };

        internal override bool IsBox { get { return false; } }

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = new WheelHit();
            if (!enabled || !gameObject.activeInHierarchy) return false;
            Rigidbody own = Body();
            // Cast from the wheel's top, so that ground up to its center counts too.
            foreach (RaycastHit h in Physics.Cast(transform.position + transform.up * radius, -transform.up, 2f * radius + suspensionDistance))
            {
                if (h.collider.isTrigger || own != null && h.collider.Body() == own) continue;
                hit = new WheelHit { collider = h.collider, point = h.point, normal = h.normal };
                return true;
            }
            return false;
        }
    }

    public struct WheelHit
    {
        internal Collider collider;
        internal Vector3 point, normal;
    }

    public struct WheelFrictionCurve
    {
        public float stiffness;
    }
}
