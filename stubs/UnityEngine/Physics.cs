// Engine stand-in: plain physics (sphere, box and character-controller colliders in world space,
// trigger enter and exit each physics step, raycasts, rigidbody velocity), layers and camera frustum tests.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        internal bool enabledValue = true;
        public bool enabled { get => enabledValue; set => enabledValue = value; }
        public bool isTrigger;
        public Vector3 center;
        internal bool Live => !destroyed && enabledValue && !gameObject.isAsset && gameObject.activeInHierarchy;
        /// <summary>The collider as a box in world space.</summary>
        public virtual Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.zero);
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
        public override Bounds bounds { get { float r = WorldRadius; return new Bounds(transform.TransformPoint(center), new Vector3(r, r, r) * 2); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public override Bounds bounds => Physics.BoxBounds(transform, center, size);
    }

    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    /// <summary>A character controller, as a box; it moves where it is told but never below y = 0.</summary>
    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2;
        public override Bounds bounds => Physics.BoxBounds(transform, center, new Vector3(radius * 2, height, radius * 2));
        /// <summary>
        /// Unity's Move slides a capsule along other colliders; this stub ignores every collider
        /// and applies the whole motion. It only stops the controller at y = 0, and it reports
        /// Below there and None everywhere else.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            CollisionFlags flags = CollisionFlags.None;
            if (p.y < 0) { p.y = 0; flags = CollisionFlags.Below; }
            transform.position = p;
            return flags;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform => collider?.transform;
    }

    public struct LayerMask
    {
        internal static readonly string[] names = new string[32];
        public static void SetName(int layer, string name) => names[layer] = name;
        public static int NameToLayer(string name) => Array.IndexOf(names, name);
        public static int GetMask(params string[] layers) =>
            layers.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (m, l) => m | 1 << l);
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        public const int DefaultRaycastLayers = ~4;
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset()
        {
            touching.Clear();
            gravity = new Vector3(0, -9.81f, 0);
            Array.Clear(LayerMask.names, 0, 32);
            string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };
            for (int i = 0; i < builtIn.Length; i++) LayerMask.names[i] = builtIn[i];
        }

        internal static Bounds BoxBounds(Transform t, Vector3 center, Vector3 size)
        {
            Vector3 e = Vector3.Scale(size * 0.5f, t.lossyScale);
            Quaternion r = t.rotation;
            Vector3 ax = r * new Vector3(e.x, 0, 0), ay = r * new Vector3(0, e.y, 0), az = r * new Vector3(0, 0, e.z);
            Vector3 ext = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
                Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
            return new Bounds(t.TransformPoint(center), ext * 2);
        }

        static IEnumerable<Collider> Colliders() =>
            Engine.LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Live).ToList();

        internal static bool Overlap(Collider a, Collider b)
        {
            if (a is SphereCollider sa && b is SphereCollider sb)
                return Vector3.Distance(sa.bounds.center, sb.bounds.center) <= sa.WorldRadius + sb.WorldRadius;
            if (b is SphereCollider) (a, b) = (b, a);
            if (a is SphereCollider s)
            {
                Bounds box = b.bounds, sphere = s.bounds;
                Vector3 c = sphere.center, p = Vector3.Max(box.min, Vector3.Min(box.max, c));
                return Vector3.Distance(p, c) <= s.WorldRadius;
            }
            return a.bounds.Intersects(b.bounds);
        }

        /// <summary>One physics step: rigidbodies move by their velocity, then trigger enters and exits are sent.</summary>
        internal static void Step()
        {
            // Only velocity moves a body here: useGravity and Physics.gravity are never applied,
            // unlike Unity, which pulls every body that has useGravity set.
            foreach (Rigidbody rb in Engine.LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
                if (!rb.destroyed) rb.transform.position += rb.velocity * Time.deltaTime;

            List<Collider> all = Colliders().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    // Here a pair gets trigger messages when either collider is a trigger and they
                    // overlap, with no Rigidbody needed. Unity sends them only when one of the
                    // pair has a Rigidbody or CharacterController. This stub also never sends
                    // OnTriggerStay, which Unity does.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap(a, b)) now.Add((a, b));
                }
            foreach (var pair in touching.ToList())
                if (!now.Contains(pair))
                {
                    touching.Remove(pair);
                    if (pair.Item1.destroyed || pair.Item2.destroyed) continue;
                    Send(pair.Item1, "OnTriggerExit", pair.Item2);
                    Send(pair.Item2, "OnTriggerExit", pair.Item1);
                }
            foreach (var pair in now)
                if (pair.Item1.Live && pair.Item2.Live && touching.Add(pair))
                {
                    Send(pair.Item1, "OnTriggerEnter", pair.Item2);
                    if (pair.Item2.Live && pair.Item1.Live) Send(pair.Item2, "OnTriggerEnter", pair.Item1);
                }
        }

        static void Send(Collider to, string message, Collider other)
        {
            foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (b.isActiveAndEnabled) Engine.Call(b, message, other);
        }

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hit = default;
            float best = maxDistance;
            bool found = false;
            foreach (Collider c in Colliders())
            {
                if ((layerMask & 1 << c.gameObject.layer) == 0) continue;
                float d;
                // A ray that starts inside a collider hits it here, at distance 0 for a box and at
                // the far side for a sphere. Unity ignores colliders that contain the ray's
                // origin.
                if (c is SphereCollider s ? RaySphere(ray, s.bounds.center, s.WorldRadius, out d) : RayBox(ray, c.bounds, out d))
                    if (d <= best) { best = d; found = true; hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) }; }
            }
            return found;
        }

        static bool RaySphere(Ray ray, Vector3 c, float r, out float d)
        {
            Vector3 oc = ray.origin - c;
            float b = Vector3.Dot(oc, ray.direction), q = oc.sqrMagnitude - r * r, disc = b * b - q;
            d = 0;
            if (disc < 0) return false;
            d = -b - (float)Math.Sqrt(disc);
            if (d < 0) d = -b + (float)Math.Sqrt(disc);
            return d >= 0;
        }

        static bool RayBox(Ray ray, Bounds box, out float d)
        {
            float tmin = 0, tmax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], dir = ray.direction[i], lo = box.min[i], hi = box.max[i];
                if (Math.Abs(dir) < 1e-8f) { if (o < lo || o > hi) { d = 0; return false; } continue; }
                float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
                if (t1 > t2) (t1, t2) = (t2, t1);
                tmin = Math.Max(tmin, t1); tmax = Math.Min(tmax, t2);
                if (tmin > tmax) { d = 0; return false; }
            }
            d = tmin;
            return true;
        }
    }

    public static class GeometryUtility
    {
        /// <summary>Left, right, bottom, top, near, far; each normal points into the view.</summary>
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Transform t = camera.transform;
            Vector3 p = t.position, f = t.forward, r = t.right, u = t.up;
            float v = (float)Math.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad), h = v * camera.aspect;
            return new[]
            {
                new Plane(Vector3.Cross(u, f - r * h), p),
                new Plane(Vector3.Cross(f + r * h, u), p),
                new Plane(Vector3.Cross(f - u * v, r), p),
                new Plane(Vector3.Cross(r, f + u * v), p),
                new Plane(f, p + f * camera.nearClipPlane),
                new Plane(-f, p + f * camera.farClipPlane),
            };
        }

        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            foreach (Plane pl in planes)
            {
                Vector3 far = bounds.center + new Vector3(Math.Sign(pl.normal.x) * bounds.extents.x,
                    Math.Sign(pl.normal.y) * bounds.extents.y, Math.Sign(pl.normal.z) * bounds.extents.z);
                if (pl.GetDistanceToPoint(far) < 0) return false;
            }
            return true;
        }
    }
}
