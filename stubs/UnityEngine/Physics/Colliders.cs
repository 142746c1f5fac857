// Stand-in for the Unity engine (UnityEngine.Collider/BoxCollider/SphereCollider/Rigidbody/Collision):
// every collider is an axis-aligned box around its transform.
using System;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        Vector3 center { get; set; }

        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; (object)t != null; t = t.parent)
                {
                    var r = t.gameObject.GetComponent<Rigidbody>();
                    if (r != null)
                        return r;
                }
                return null;
            }
        }

        internal virtual Vector3 LocalHalf => new Vector3(0.5f, 0.5f, 0.5f);
        internal virtual bool ScaleByMax => false;

        // World box: the local box turned and scaled by the transform, then enclosed in an axis-aligned box.
        internal void WorldBox(out Vector3 min, out Vector3 max)
        {
            Transform t = transform;
            Vector3 s = Abs(t.lossyScale), h = LocalHalf;
            if (ScaleByMax)
            {
                float m = Math.Max(s.x, Math.Max(s.y, s.z));
                s = new Vector3(m, m, m);
            }
            h = Vector3.Scale(h, s);
            Quaternion q = t.rotation;
            Vector3 c = t.position + q * Vector3.Scale(center, t.lossyScale);
            Vector3 e = Abs(q * new Vector3(h.x, 0, 0))
                + Abs(q * new Vector3(0, h.y, 0))
                + Abs(q * new Vector3(0, 0, h.z));
            min = c - e;
            max = c + e;
        }

        static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 LocalHalf => size * 0.5f;
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        internal override Vector3 LocalHalf => new Vector3(radius, radius, radius);
        internal override bool ScaleByMax => true;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        internal Vector3 force, lastPos;     // accumulated acceleration for the next step; position after the last step
        internal int lastStep = int.MinValue;

        public Vector3 position
        {
            get => transform.position;
            set
            {
                transform.position = value;
                lastStep = int.MinValue;
            }
        }

        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        public void MoveRotation(Quaternion q) => transform.rotation = q;

        void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
        {
            // mass is 1: a force and an acceleration act over the step, an impulse and a velocity change at once
            if (mode == ForceMode.Force || mode == ForceMode.Acceleration)
                force += f;
            else
                velocity += f;
        }

        public void AddRelativeForce(Vector3 f, ForceMode mode = ForceMode.Force)
            => AddForce(transform.rotation * f, mode);

        // Linear part only, plus a spin about the point of push (the turn is not read by any caller).
        public void AddForceAtPosition(Vector3 f, Vector3 p, ForceMode mode = ForceMode.Force)
        {
            AddForce(f, mode);
            if (mode == ForceMode.Impulse || mode == ForceMode.VelocityChange)
                angularVelocity += Vector3.Cross(p - transform.position, f);
        }
    }

    public class Collision
    {
        internal Collider collider { get; set; }
        public GameObject gameObject => collider?.gameObject;
    }
}
