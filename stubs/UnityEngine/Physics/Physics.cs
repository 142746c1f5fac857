// Stand-in for the Unity engine (UnityEngine.Physics/Ray/RaycastHit): box ray casts, a gravity step with a simple
// bounce, trigger and collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        Vector3 dir;
        public Vector3 origin;
        public Vector3 direction { get => dir; set => dir = value.normalized; }

        internal Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            dir = direction.normalized;
        }
    }

    /// <summary>
    /// Only the collider and the distance are kept; Unity's hit also reports the point, the normal
    /// and more.
    /// </summary>
    public struct RaycastHit
    {
        internal float distance;
        public Collider collider { get; internal set; }
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        const int DefaultRaycastLayers = ~4;   // every layer but 2, "Ignore Raycast"
        static Vector3 gravity = new Vector3(0, -9.81f, 0);
        /// <summary>
        /// Every solid contact bounces by this share here; Unity's default physic material has a
        /// bounciness of zero, so a body with no material does not bounce there.
        /// </summary>
        static float bounce = 0.5f;              // share of the speed into a surface that comes back out
        const float Teleport = 10f, Skin = 0.001f;   // a move longer than Teleport in one step is a jump, not swept
        static int stepNo;

        struct Box
        {
            public Collider c;
            public Rigidbody rb;
            public Vector3 min, max;
        }

        static List<Box> Boxes() => Engine.comps.OfType<Collider>()
            .Where(c => !c.dead && c.enabled && c.gameObject.activeInHierarchy)
            .Select(c =>
            {
                c.WorldBox(out var a, out var b);
                return new Box { c = c, rb = c.attachedRigidbody, min = a, max = b };
            })
            .ToList();

        // Slab test of the segment o + t*d (t in [0,1]) against a box; tin/tout are the clipped range, n the face
        // entered.
        static bool Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float tin, out float tout, out Vector3 n)
        {
            tin = float.NegativeInfinity;
            tout = float.PositiveInfinity;
            n = Vector3.zero;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < min[i] || o[i] > max[i])
                        return false;
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                Vector3 m = Vector3.zero;
                m[i] = d[i] > 0 ? -1 : 1;
                if (t1 > t2)
                    (t1, t2) = (t2, t1);
                if (t1 > tin)
                {
                    tin = t1;
                    n = m;
                }
                if (t2 < tout)
                    tout = t2;
            }
            return tin <= tout;
        }

        // ---- ray casts (triggers included, as Unity's default; a ray starting inside a box does not hit it) ----
        static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity,
            int layerMask = DefaultRaycastLayers)
        {
            var hits = new List<RaycastHit>();
            if (ray.direction.sqrMagnitude < 0.5f)
                return hits.ToArray();
            foreach (var b in Boxes())
            {
                if ((layerMask & (1 << b.c.gameObject.layer)) == 0)
                    continue;
                if (Slab(ray.origin, ray.direction, b.min, b.max, out float tin, out float tout, out Vector3 n)
                    && tin > 0 && tin <= maxDistance)
                    hits.Add(new RaycastHit { collider = b.c, distance = tin });
            }
            // Hits come sorted nearest first here, while Unity's RaycastAll gives them in no
            // guaranteed order.
            return hits.OrderBy(h => h.distance).ToArray();
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction,
            float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
            => RaycastAll(new Ray(origin, direction), maxDistance, layerMask);

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity,
            int layerMask = DefaultRaycastLayers)
        {
            var all = RaycastAll(ray, maxDistance, layerMask);
            hit = all.FirstOrDefault();
            return all.Length > 0;
        }

        // ---- the step ----
        static HashSet<(Collider, Collider)> triggers = new HashSet<(Collider, Collider)>();
        static Dictionary<(Rigidbody, Collider), Vector3> contacts = new Dictionary<(Rigidbody, Collider), Vector3>();

        static Physics()
        {
            Engine.Resetting += () =>
            {
                triggers.Clear();
                contacts.Clear();
            };
        }

        static bool Live(Collider c) => c != null && c.enabled && c.gameObject.activeInHierarchy;

        /// <summary>One physics step: moves non-kinematic bodies, bounces them off solid boxes, then sends
        /// OnCollisionEnter/Stay/Exit and OnTriggerEnter/Exit for what began or ended touching.</summary>
        internal static void Simulate(float dt)
        {
            if (dt <= 0)
                return;
            stepNo++;
            var boxes = Boxes();
            var bodies = Engine.comps.OfType<Rigidbody>()
                .Where(r => !r.dead && r.gameObject.activeInHierarchy)
                .ToList();
            var nowContacts = new Dictionary<(Rigidbody, Collider), Vector3>();
            foreach (var rb in bodies)
                if (!rb.isKinematic)
                    Step(rb, dt, boxes, nowContacts);

            // refresh the boxes of moved bodies, then find every trigger pair touched since the last step
            boxes = Boxes();
            var nowTriggers = new HashSet<(Collider, Collider)>();
            foreach (var rb in bodies)
            {
                // swept from where the last step left it, unless it jumped, was set, or was inactive
                Vector3 d = rb.lastStep == stepNo - 1 ? rb.transform.position - rb.lastPos : Vector3.zero;
                if (d.magnitude > Teleport)
                    d = Vector3.zero;
                foreach (var a in boxes.Where(x => x.rb == rb))
                    foreach (var b in boxes)
                    {
                        if (b.rb == rb || !(a.c.isTrigger || b.c.isTrigger) || nowTriggers.Contains((b.c, a.c)))
                            continue;
                        Vector3 h = (a.max - a.min) * 0.5f, o = (a.min + a.max) * 0.5f - d;
                        if (Slab(o, d, b.min - h, b.max + h, out float tin, out float tout, out _)
                            && tin <= 1 && tout >= (d == Vector3.zero ? 0 : 1e-4f))
                            nowTriggers.Add((a.c, b.c));
                    }
                rb.lastPos = rb.transform.position;
                rb.lastStep = stepNo;
            }

            var prevContacts = contacts;
            contacts = nowContacts;
            var prevTriggers = triggers;
            triggers = nowTriggers;
            foreach (var k in nowContacts.Keys)
                SendCollision(k.Item1, k.Item2, nowContacts[k],
                    prevContacts.ContainsKey(k) ? "OnCollisionStay" : "OnCollisionEnter");
            foreach (var k in prevContacts.Keys)
                if (!nowContacts.ContainsKey(k) && k.Item1 != null && Live(k.Item2))
                    SendCollision(k.Item1, k.Item2, prevContacts[k], "OnCollisionExit");
            // Only Enter and Exit trigger messages are sent; Unity also sends OnTriggerStay each
            // step while a pair keeps touching.
            foreach (var p in nowTriggers)
                if (!prevTriggers.Contains(p) && !prevTriggers.Contains((p.Item2, p.Item1)))
                    SendTrigger(p.Item1, p.Item2, "OnTriggerEnter");
            foreach (var p in prevTriggers)
                if (!nowTriggers.Contains(p) && !nowTriggers.Contains((p.Item2, p.Item1)) && Live(p.Item1)
                    && Live(p.Item2))
                    SendTrigger(p.Item1, p.Item2, "OnTriggerExit");
        }

        // Gravity and forces, then the move in up to four legs, each ending at the first solid box in the way.
        static void Step(Rigidbody rb, float dt, List<Box> boxes, Dictionary<(Rigidbody, Collider), Vector3> touched)
        {
            Vector3 v = rb.velocity + (rb.force + (rb.useGravity ? gravity : Vector3.zero)) * dt;
            rb.force = Vector3.zero;
            Transform t = rb.transform;
            // The spin never slows here; Unity's default angular drag of 0.05 damps it each step.
            if (rb.angularVelocity.sqrMagnitude > 1e-8f)
                t.rotation = Quaternion.AngleAxis(rb.angularVelocity.magnitude * dt * Mathf.Rad2Deg, rb.angularVelocity)
                    * t.rotation;
            var own = boxes.Where(b => b.rb == rb && !b.c.isTrigger).ToList();
            var solids = boxes.Where(b => b.rb != rb && !b.c.isTrigger).ToList();
            if (own.Count == 0)
            {
                t.position += v * dt;
                rb.velocity = v;
                return;
            }
            Vector3 min = own[0].min, max = own[0].max;
            foreach (var b in own)
            {
                min = Vector3.Min(min, b.min);
                max = Vector3.Max(max, b.max);
            }
            Vector3 half = (max - min) * 0.5f, pos = t.position, c = (min + max) * 0.5f;
            // a body that only a tween moves (no speed, no gravity) is not pushed: it only reports the touch
            bool free = rb.useGravity || v.sqrMagnitude > 1e-8f;

            foreach (var s in solids)   // already inside a box: push out along the shallowest side
            {
                Vector3 lo = s.min - half, hi = s.max + half;
                if (c.x <= lo.x || c.x >= hi.x || c.y <= lo.y || c.y >= hi.y || c.z <= lo.z || c.z >= hi.z)
                    continue;
                touched[(rb, s.c)] = c;
                if (!free)
                    continue;
                int ax = 0;
                float best = float.MaxValue, sign = 1;
                for (int i = 0; i < 3; i++)
                {
                    float down = c[i] - lo[i], up = hi[i] - c[i];
                    if (down < best)
                    {
                        best = down;
                        ax = i;
                        sign = -1;
                    }
                    if (up < best)
                    {
                        best = up;
                        ax = i;
                        sign = 1;
                    }
                }
                Vector3 n = Vector3.zero;
                n[ax] = sign;
                c += n * (best + Skin);
                pos += n * (best + Skin);
                v = Bounce(v, n);
            }
            if (!free)
            {
                rb.velocity = v;
                return;
            }

            float left = dt;
            for (int leg = 0; leg < 4 && left > 0; leg++)
            {
                Vector3 d = v * left;
                float first = 2;
                Vector3 fn = Vector3.zero;
                Box hit = default;
                foreach (var s in solids)
                    if (Slab(c, d, s.min - half, s.max + half, out float tin, out _, out Vector3 n)
                        && tin >= 0 && tin <= 1 && tin < first && Vector3.Dot(d, n) < 0)
                    {
                        first = tin;
                        fn = n;
                        hit = s;
                    }
                if (first > 1)
                {
                    c += d;
                    pos += d;
                    break;
                }
                Vector3 step = d * first + fn * Skin;
                c += step;
                pos += step;
                touched[(rb, hit.c)] = c - Vector3.Scale(half, fn);
                v = Bounce(v, fn);
                left *= 1 - first;
            }
            t.position = pos;
            rb.velocity = v;
        }

        // Reflects the speed into the surface, halved; a slow touch rests; sliding along the surface slows.
        static Vector3 Bounce(Vector3 v, Vector3 n)
        {
            float vn = Vector3.Dot(v, n);
            if (vn >= 0)
                return v;
            Vector3 tan = v - n * vn;
            float back = -vn * bounce;
            return back < 1f ? tan * 0.99f : tan * 0.9f + n * back;
        }

        static void SendCollision(Rigidbody rb, Collider other, Vector3 point, string msg)
        {
            if (rb == null || other == null)
                return;
            var own = rb.GetComponent<Collider>() ?? rb.GetComponentInChildren<Collider>();
            // The message carries only the other collider; Unity's Collision also gives contact
            // points and the relative velocity.
            rb.gameObject.SendMessage(msg, new Collision { collider = other }, SendMessageOptions.DontRequireReceiver);
            if (own != null && other.gameObject != rb.gameObject)
                other.gameObject.SendMessage(msg, new Collision { collider = own },
                    SendMessageOptions.DontRequireReceiver);
        }

        // Unity sends the trigger messages to both colliders' objects, and to their bodies' objects when those differ.
        static void SendTrigger(Collider a, Collider b, string msg)
        {
            foreach (var (x, y) in new[] { (a, b), (b, a) })
            {
                if (x == null || y == null)
                    continue;
                x.gameObject.SendMessage(msg, y, SendMessageOptions.DontRequireReceiver);
                var r = x.attachedRigidbody;
                if (r != null && r.gameObject != x.gameObject)
                    r.gameObject.SendMessage(msg, y, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
