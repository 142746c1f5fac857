// Stand-in for the Unity engine (UnityEngine.Camera): Camera.main and the perspective/orthographic projection
// between world and screen.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;   // vertical, degrees
        float nearClipPlane { get; set; } = 0.3f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);   // viewport part of the screen

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main => Engine.comps.OfType<Camera>().FirstOrDefault(
            c => !c.dead && c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera");

        Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height,
            rect.width * Screen.width, rect.height * Screen.height);
        float aspect => pixelRect.height > 0 ? pixelRect.width / pixelRect.height : 1f;
        float TanHalf => (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

        // Camera space: x right, y up, z along the view (Unity's screen y grows from the bottom).
        Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float hx, hy;
            if (orthographic)
            {
                hy = orthographicSize;
                hx = hy * aspect;
            }
            else
            {
                float z = Math.Abs(l.z) < 1e-6f ? 1e-6f : l.z;
                hy = TanHalf * z;
                hx = hy * aspect;
            }
            return new Vector3(0.5f + 0.5f * l.x / hx, 0.5f + 0.5f * l.y / hy, l.z);
        }

        Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float hy = orthographic ? orthographicSize : TanHalf * v.z, hx = hy * aspect;
            var l = new Vector3((v.x - 0.5f) * 2 * hx, (v.y - 0.5f) * 2 * hy, v.z);
            return transform.position + transform.rotation * l;
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var v = WorldToViewportPoint(p);
            var r = pixelRect;
            return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
        }

        Vector3 ScreenToViewportPoint(Vector3 s)
        {
            var r = pixelRect;
            return new Vector3((s.x - r.x) / r.width, (s.y - r.y) / r.height, s.z);
        }

        Ray ViewportPointToRay(Vector3 v)
        {
            Vector3 a = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane)),
                b = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane + 1));
            return new Ray(a, b - a);
        }

        public Ray ScreenPointToRay(Vector3 s) => ViewportPointToRay(ScreenToViewportPoint(s));
    }
}
