// Stand-in for the Unity engine (not Unity's code): box-shaped colliders, falling bodies, triggers and rays.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }
    public enum RigidbodyConstraints { None, FreezeAll }

    public struct Bounds
    {
        public Vector3 center, extents;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
        public Vector3 min => center - extents;
        public Vector3 max => center + extents;
        public bool Contains(Vector3 p) => p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;

        internal bool Overlaps(Bounds o, float eps = 1e-3f) =>
            min.x < o.max.x - eps && max.x > o.min.x + eps && min.y < o.max.y - eps && max.y > o.min.y + eps
            && min.z < o.max.z - eps && max.z > o.min.z + eps;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class Collider : Component
    {
        static int count;
        internal int id = ++count;
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        internal virtual Vector3 Size => Vector3.zero;
        internal override void ResetCopy() => id = ++count;

        /// <summary>
        /// Rotation is never applied: the box stays aligned to the world axes at the scaled size,
        /// whereas Unity's bounds enclose the rotated collider.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                Vector3 size = Vector3.Scale(new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z)), Size);
                return new Bounds(transform.position + Vector3.Scale(scale, center), size);
            }
        }

        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        internal bool Usable => enabled && !destroyed && gameObject.activeInHierarchy && !gameObject.IsPrefab;
        internal bool Moving => attachedRigidbody != null || GetComponentInParent<CharacterController>() != null;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 Size => size;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        /// <summary>
        /// A sphere therefore collides here as the cube around it; Unity tests the true sphere.
        /// </summary>
        internal override Vector3 Size => Vector3.one * (2 * radius);
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f, height = 2f;
        public bool isGrounded { get; private set; }
        internal override Vector3 Size => new Vector3(2 * radius, height, 2 * radius);

        public void Move(Vector3 motion)
        {
            Bounds now = bounds;
            var sideways = new Bounds(now.center + new Vector3(motion.x, 0, motion.z), now.extents * 2);
            List<Collider> blockers = Physics.Blockers(gameObject);
            // Any side obstacle stops the horizontal motion outright here; Unity's
            // CharacterController slides along it instead.
            if (blockers.Exists(b => b.bounds.Overlaps(sideways) && !b.bounds.Overlaps(now))) motion.x = motion.z = 0;
            isGrounded = false;
            if (motion.y < 0)
            {
                float bottom = now.min.y, floor = float.NegativeInfinity;
                var column = new Bounds(now.center + new Vector3(motion.x, 0, motion.z), new Vector3(now.extents.x * 2, 1e6f, now.extents.z * 2));
                foreach (Collider b in blockers)
                    if (b.bounds.Overlaps(column) && b.bounds.max.y <= bottom + 1e-3f) floor = Math.Max(floor, b.bounds.max.y);
                if (bottom + motion.y <= floor) { motion.y = floor - bottom; isGrounded = true; }
            }
            transform.position += motion;
        }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// drag and angularDrag have no effect in this stub and bodies never turn; Unity slows
        /// bodies by their drag.
        /// </summary>
        public float mass = 1, drag, angularDrag;
        public Vector3 velocity;
        public bool useGravity = true, isKinematic;
        public RigidbodyConstraints constraints;
        internal bool resting;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            velocity += force / mass * (mode == ForceMode.Impulse ? 1 : Time.deltaTime);
            resting = false;
        }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider.transform;
        public Rigidbody rigidbody => collider.attachedRigidbody;
    }

    public static class Physics
    {
        static List<(Collider, Collider)> touching = new List<(Collider, Collider)>();
        internal static void Clear() => touching.Clear();

        internal static List<Collider> Blockers(GameObject self) =>
            Engine.Live<Collider>().FindAll(c => c.Usable && !c.isTrigger && c.gameObject.Root != self.Root);

        /// <summary>The top of the highest still, solid collider under the point and not above it; -infinity where there is none.</summary>
        internal static float GroundBelow(Vector3 point)
        {
            float top = float.NegativeInfinity;
            foreach (Collider c in Engine.Live<Collider>())
            {
                if (!c.Usable || c.isTrigger) continue;
                Bounds b = c.bounds;
                if (b.min.x <= point.x && point.x <= b.max.x && b.min.z <= point.z && point.z <= b.max.z && b.max.y <= point.y + 1e-3f && !c.Moving)
                    top = Math.Max(top, b.max.y);
            }
            return top;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in Engine.Live<Collider>())
            {
                // Triggers are always skipped here; Unity's raycasts hit triggers by default.
                if (!c.Usable || c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Bounds b = c.bounds;
                if (b.Contains(origin)) continue;
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                int axis = -1;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float o = origin[i], di = d[i], lo = b.min[i], hi = b.max[i];
                    if (Math.Abs(di) < 1e-9f) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / di, t2 = (hi - o) / di;
                    if (Math.Min(t1, t2) > near) { near = Math.Min(t1, t2); axis = i; }
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (miss || axis < 0 || near > far || near < 0 || near > best) continue;
                best = near;
                Vector3 normal = Vector3.zero;
                normal[axis] = d[axis] > 0 ? -1 : 1;
                hitInfo = new RaycastHit { point = origin + d * near, normal = normal, distance = near, collider = c };
            }
            return hitInfo.collider != null;
        }

        internal static void Simulate(float dt)
        {
            foreach (AI.NavMeshAgent agent in Engine.Live<AI.NavMeshAgent>())
                if (agent.isActiveAndEnabled) agent.Advance(dt);
            List<Collider> colliders = Engine.Live<Collider>().FindAll(c => c.Usable);
            foreach (Rigidbody body in Engine.Live<Rigidbody>())
            {
                if (!body.gameObject.activeInHierarchy || body.isKinematic || body.resting || body.constraints == RigidbodyConstraints.FreezeAll) continue;
                if (body.useGravity) body.velocity += new Vector3(0, -9.81f, 0) * dt;
                Vector3 move = body.velocity * dt;
                int steps = Math.Max(1, (int)Math.Ceiling(move.magnitude / 0.2f));
                List<Collider> own = colliders.FindAll(c => !c.isTrigger && c.attachedRigidbody == body);
                for (int i = 0; i < steps && !body.resting; i++)
                {
                    body.transform.position += move / steps;
                    foreach (Collider mine in own)
                    {
                        Bounds box = mine.bounds;
                        Collider other = colliders.Find(c => !c.isTrigger && c.gameObject.Root != body.gameObject.Root && c.bounds.Overlaps(box));
                        if (other == null) continue;
                        // On the first overlap the body simply stops and is marked resting, with
                        // no bounce or slide, and stays put until AddForce clears resting; Unity
                        // resolves the contact instead.
                        body.velocity = Vector3.zero;
                        body.resting = true;
                        SendAll(mine.gameObject, "OnCollisionEnter", new Collision { collider = other });
                        SendAll(other.gameObject, "OnCollisionEnter", new Collision { collider = mine });
                        break;
                    }
                }
            }
            var now = new List<(Collider, Collider)>();
            colliders = colliders.FindAll(c => c.Usable);
            foreach (Collider a in colliders.FindAll(c => c.Moving))
                foreach (Collider b in colliders)
                {
                    var pair = a.id < b.id ? (a, b) : (b, a);
                    if ((a.isTrigger || b.isTrigger) && a.gameObject.Root != b.gameObject.Root && a.bounds.Overlaps(b.bounds, 0) && !now.Contains(pair))
                        now.Add(pair);
                }
            foreach (var pair in now)
                Notify(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in touching)
                if (!now.Contains(pair) && pair.Item1.Usable && pair.Item2.Usable) Notify(pair, "OnTriggerExit");
            touching = now;
        }

        static void Notify((Collider a, Collider b) pair, string message)
        {
            SendAll(pair.a.gameObject, message, pair.b);
            SendAll(pair.b.gameObject, message, pair.a);
        }

        static void SendAll(GameObject target, string message, object argument)
        {
            foreach (Component c in target.components.ToArray())
                if (c is MonoBehaviour m && m.isActiveAndEnabled) Engine.Send(m, message, argument);
        }
    }
}
