// Stand-in for the Unity engine (not Unity): Camera with a perspective projection from its transform and
// the screen size (vertical fieldOfView, near plane 0.3). Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;
        const float near = 0.3f;

        // The first enabled camera tagged "MainCamera".
        public static Camera main
        {
            get { foreach (Camera c in allCameras) if (c.CompareTag("MainCamera")) return c; return null; }
        }
        // The enabled cameras on active objects, in scene order.
        public static Camera[] allCameras
        {
            get
            {
                var list = new List<Camera>();
                foreach (GameObject g in Engine.Live())
                    if (g.activeInHierarchy)
                        foreach (Component c in g.components.ToArray())
                            if (c is Camera && ((Camera)c).enabled && !c.destroyed) list.Add((Camera)c);
                return list.ToArray();
            }
        }

        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }

        float TanHalf { get { return (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }
        float Aspect { get { return pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; } }

        // Screen pixels (y up from the bottom) and z the depth in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = transform.InverseTransformDirection(position - transform.position);
            float h = v.z * TanHalf;
            if (h == 0) h = 1e-6f;
            return new Vector3((1f + v.x / (h * Aspect)) * pixelWidth * 0.5f, (1f + v.y / h) * pixelHeight * 0.5f, v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = position.z * TanHalf;
            var v = new Vector3((position.x / (pixelWidth * 0.5f) - 1f) * h * Aspect, (position.y / (pixelHeight * 0.5f) - 1f) * h, position.z);
            return transform.position + transform.TransformDirection(v);
        }
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 p = ScreenToWorldPoint(new Vector3(position.x, position.y, near));
            return new Ray(p, p - transform.position);
        }
    }
}
