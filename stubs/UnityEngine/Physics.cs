// Stand-in for the engine's (UnityEngine) physics, plain: colliders are axis-aligned boxes, bodies
// move by their velocity without gravity, and overlaps that begin send trigger or collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public float mass = 1f;

        /// <summary>
        /// Unity's default ForceMode.Force multiplies by the fixed time step; this stub adds force
        /// / mass to the velocity at once, like an impulse.
        /// </summary>
        public void AddForce(Vector3 force) { velocity += force / mass; }

        public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
    }

    /// <summary>An axis-aligned box of the given size, centred on its transform.</summary>
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;
        public bool isTrigger;

        internal float Min(int axis) { return Axis(transform.position, axis) - Axis(size, axis) / 2f; }
        internal float Max(int axis) { return Axis(transform.position, axis) + Axis(size, axis) / 2f; }

        internal static float Axis(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

        internal Rigidbody attachedRigidbody
        {
            get
            {
                Rigidbody body = null;
                for (Transform t = transform; t != null && body == null; t = t.parent)
                    body = t.gameObject.GetComponent<Rigidbody>();
                return body;
            }
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; private set; }

        public Collision(GameObject other) { gameObject = other; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static List<T> Live<T>() where T : Component { return Host.Live().SelectMany(g => g.components.OfType<T>()).ToList(); }

        internal static void Simulate(float dt)
        {
            foreach (Rigidbody body in Live<Rigidbody>().Where(b => !b.isKinematic))
                body.transform.position += body.velocity * dt;
            List<Collider> all = Live<Collider>();
            HashSet<Collider> bodied = new HashSet<Collider>(all.Where(c => c.attachedRigidbody != null));
            List<(Collider, Collider)> now = new List<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if ((!bodied.Contains(a) && !bodied.Contains(b)) || !Enumerable.Range(0, 3).All(k => a.Min(k) < b.Max(k) && b.Min(k) < a.Max(k)))
                        continue;
                    now.Add((a, b));
                    if (contacts.Contains((a, b)) || contacts.Contains((b, a)))
                        continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Host.Send(a.gameObject, "OnTriggerEnter", new object[] { b }, false);
                        Host.Send(b.gameObject, "OnTriggerEnter", new object[] { a }, false);
                    }
                    else
                    {
                        Host.Send(a.gameObject, "OnCollisionEnter", new object[] { new Collision(b.gameObject) }, false);
                        Host.Send(b.gameObject, "OnCollisionEnter", new object[] { new Collision(a.gameObject) }, false);
                    }
                }
            contacts.Clear();
            contacts.UnionWith(now);
        }

        /// <summary>Finds the nearest box that the ray crosses within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            foreach (Collider c in Live<Collider>())
            {
                // Starting near at 0 lets a ray whose origin is inside a box hit it at distance 0,
                // whereas Unity does not report colliders that contain the origin.
                float near = 0f, far = float.PositiveInfinity;
                for (int k = 0; k < 3 && near <= far; k++)
                {
                    float o = Collider.Axis(origin, k), d = Collider.Axis(direction, k);
                    if (Math.Abs(d) < 1e-6f)
                    {
                        if (o < c.Min(k) || o > c.Max(k))
                            near = float.PositiveInfinity;
                        continue;
                    }
                    // Direction is not normalized here as it is in Unity, so distances count in
                    // multiples of its length; with direction (0,0,2) a maxDistance of 5 reaches
                    // 10 units.
                    float t1 = (c.Min(k) - o) / d, t2 = (c.Max(k) - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near <= best)
                {
                    best = near;
                    hitInfo = new RaycastHit { collider = c };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
