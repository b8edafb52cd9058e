// Stand-in for the Unity engine: plain physics (colliders as world boxes, ray casts, trigger messages,
// CharacterController moves, Rigidbody fields). No rigid-body simulation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) { return origin + direction * distance; }
        public override string ToString() { return "Origin: " + origin + ", Dir: " + direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point, normal;
        public float distance;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Rigidbody rigidbody { get { return collider != null ? collider.GetComponent<Rigidbody>() : null; } }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
        static readonly string[] Builtin = { "Default", "TransparentFX", "Ignore Raycast", "", "Water" };
        /// <summary>
        /// Only the built-in layer names are known here, so a layer named in project settings gives
        /// -1, while Unity returns its set index.
        /// </summary>
        public static int NameToLayer(string name) { return string.IsNullOrEmpty(name) ? -1 : Array.IndexOf(Builtin, name); }
        public static string LayerToName(int layer) { return layer >= 0 && layer < Builtin.Length ? Builtin[layer] : ""; }
    }

    /// A collider is an axis-aligned world box: its shape placed by the transform's position and scale
    /// (rotation is ignored).
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 LocalHalf { get { return Vector3.one * 0.5f; } }
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale, a = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
                return new Bounds(transform.position + Vector3.Scale(LocalCenter, s), Vector3.Scale(LocalHalf, a) * 2f);
            }
        }
        public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
        internal bool Live { get { return this && enabled && gameObject.activeInHierarchy; } }
        public bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Physics.HitBox(this, ray, distance, out hit); }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalHalf { get { return size * 0.5f; } }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        internal override Vector3 LocalCenter { get { return center; } }
        /// <summary>
        /// The sphere becomes its enclosing cube here, so rays and overlaps also hit the cube's
        /// corners, unlike Unity's round sphere.
        /// </summary>
        internal override Vector3 LocalHalf { get { return Vector3.one * radius; } }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, height = 2f;
        public int direction = 1;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalHalf { get { Vector3 h = Vector3.one * radius; h[direction] = Math.Max(radius, height / 2f); return h; } }
    }

    /// <summary>
    /// The mesh is ignored in this stub, so this collider is the default unit box scaled by the
    /// transform, not the mesh shape Unity uses.
    /// </summary>
    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;
        public bool convex;
    }

    /// Move shifts the transform by the motion and lands it on the floor: the top of the highest solid box under
    /// its feet (within a step), else y 0 for one at or above it; grounded there. Below every floor it is grounded
    /// unless the move went up.
    public class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, height = 2f, slopeLimit = 45f, stepOffset = 0.3f;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalHalf { get { return new Vector3(radius, Math.Max(radius, height / 2f), radius); } }
        public bool isGrounded = true;
        public CollisionFlags collisionFlags;
        public Vector3 velocity;
        /// <summary>
        /// Walls and ceilings are never checked and slopeLimit is unused, so the controller passes
        /// through solid boxes sideways and upward, unlike Unity's controller, which stops or
        /// slides along colliders.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 from = transform.position, to = from + motion;
            float? top = Physics.FloorTop(this);
            float? floor = top.HasValue ? top.Value - (bounds.min.y - from.y) : from.y >= -1e-4f ? 0f : (float?)null;
            isGrounded = floor.HasValue ? to.y <= floor.Value + 1e-4f : motion.y <= 0f;
            if (floor.HasValue && to.y < floor.Value) to.y = floor.Value;
            transform.position = to;
            float dt = Time.deltaTime;
            velocity = dt > 0 ? (to - from) / dt : Vector3.zero;
            collisionFlags = isGrounded ? CollisionFlags.Below : CollisionFlags.None;
            return collisionFlags;
        }
        public bool SimpleMove(Vector3 speed)
        {
            Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime);
            return isGrounded;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1f, drag, angularDrag = 0.05f;
        public bool isKinematic, useGravity = true, freezeRotation, detectCollisions = true;
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            float m = mass > 0 ? mass : 1f, dt = Time.fixedDeltaTime;
            switch (mode)
            {
                case ForceMode.Force: velocity += force / m * dt; break;
                case ForceMode.Acceleration: velocity += force * dt; break;
                case ForceMode.Impulse: velocity += force / m; break;
                default: velocity += force; break;
            }
        }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
        public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force)); }
        public void AddTorque(Vector3 torque) { angularVelocity += torque / (mass > 0 ? mass : 1f) * Time.fixedDeltaTime; }
        /// <summary>
        /// The transform is set at once here, while Unity applies the move during the next physics
        /// step.
        /// </summary>
        public void MovePosition(Vector3 p) { transform.position = p; }
        public void MoveRotation(Quaternion r) { transform.rotation = r; }
        public void Sleep() { velocity = angularVelocity = Vector3.zero; }
        /// <summary>
        /// Empty in this stub, which keeps no sleep state to leave.
        /// </summary>
        public void WakeUp() { }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public const int AllLayers = -1;
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        public static bool raycastsHitTriggers = true;
        static Dictionary<long, Collider[]> s_Touching = new Dictionary<long, Collider[]>();

        static IEnumerable<Collider> Live()
        {
            return Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().Where(c => c.Live);
        }

        // Slab test; a ray starting inside a box does not hit it (as in Unity).
        internal static bool HitBox(Collider c, Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Bounds b = c.bounds;
            Vector3 mn = b.min, mx = b.max, o = ray.origin, d = ray.direction;
            float tNear = float.NegativeInfinity, tFar = float.PositiveInfinity;
            int axis = -1;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < mn[i] || o[i] > mx[i]) return false; continue; }
                float t1 = (mn[i] - o[i]) / d[i], t2 = (mx[i] - o[i]) / d[i];
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                if (t1 > tNear) { tNear = t1; axis = i; }
                if (t2 < tFar) tFar = t2;
                if (tNear > tFar) return false;
            }
            if (axis < 0 || tNear < 0 || tNear > maxDistance) return false;
            Vector3 n = Vector3.zero;
            n[axis] = d[axis] > 0 ? -1 : 1;
            hit = new RaycastHit { collider = c, distance = tNear, point = ray.GetPoint(tNear), normal = n };
            return true;
        }

        public static RaycastHit[] RaycastAll(Ray ray, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var hits = new List<RaycastHit>();
            foreach (var c in Live())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || (c.isTrigger && !raycastsHitTriggers)) continue;
                if (HitBox(c, ray, distance, out RaycastHit h)) hits.Add(h);
            }
            // Sorted nearest first here, whereas Unity's RaycastAll gives its hits in no set
            // order.
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return RaycastAll(new Ray(origin, direction), distance, layerMask);
        }
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var all = RaycastAll(ray, distance, layerMask);
            hit = all.Length > 0 ? all[0] : new RaycastHit();
            return all.Length > 0;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(new Ray(origin, direction), out hit, distance, layerMask);
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(new Ray(origin, direction), out RaycastHit _, distance, layerMask);
        }
        public static bool Raycast(Ray ray, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(ray, out RaycastHit _, distance, layerMask);
        }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(start, end - start, out hit, (end - start).magnitude, layerMask);
        }
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers)
        {
            return Linecast(start, end, out RaycastHit _, layerMask);
        }
        public static Collider[] OverlapSphere(Vector3 p, float radius, int layerMask = AllLayers)
        {
            // The sphere is tested as its enclosing cube against each collider's box, so a
            // collider near a cube corner counts here where Unity's sphere test would miss it.
            var s = new Bounds(p, Vector3.one * radius * 2f);
            return Live().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.bounds.Intersects(s)).ToArray();
        }

        /// The top of the highest solid box under a controller's feet, up to its step above them (null if none).
        internal static float? FloorTop(CharacterController self)
        {
            Bounds b = self.bounds;
            float? top = null;
            foreach (var c in Live())
            {
                if (c.isTrigger || Related(c.transform, self.transform)) continue;
                Bounds o = c.bounds;
                if (o.max.y > b.min.y + self.stepOffset || o.min.x > b.max.x || o.max.x < b.min.x || o.min.z > b.max.z || o.max.z < b.min.z) continue;
                if (top == null || o.max.y > top) top = o.max.y;
            }
            return top;
        }

        static bool Related(Transform a, Transform b)
        {
            for (var t = a; t != null; t = t.parent) if (t == b) return true;
            for (var t = b; t != null; t = t.parent) if (t == a) return true;
            return false;
        }

        /// Once a frame (engine core): trigger boxes that start or stop overlapping another box send
        /// OnTriggerEnter / OnTriggerExit(Collider) to both objects, each getting the other's collider.
        internal static void Step()
        {
            // Only enter and exit messages are sent: unlike Unity, there is no OnTriggerStay and
            // no collision message.
            var all = Live().ToList();
            var now = new Dictionary<long, Collider[]>();
            foreach (var a in all)
            {
                if (!a.isTrigger) continue;
                Bounds ba = a.bounds;
                foreach (var b in all)
                {
                    if (a == b) continue;
                    if (Related(a.transform, b.transform) || !ba.Intersects(b.bounds) || !(Moves(a) || Moves(b))) continue;
                    int i = a.GetInstanceID(), j = b.GetInstanceID();
                    now[Math.Min(i, j) * 0x100000000L + Math.Max(i, j)] = new[] { a, b };
                }
            }
            var entered = now.Where(p => !s_Touching.ContainsKey(p.Key)).Select(p => p.Value).ToList();
            var exited = s_Touching.Where(p => !now.ContainsKey(p.Key) && p.Value[0].Live && p.Value[1].Live).Select(p => p.Value).ToList();
            s_Touching = now;
            foreach (var p in entered) Send("OnTriggerEnter", p);
            foreach (var p in exited) Send("OnTriggerExit", p);
        }
        // As in Unity, a pair sends trigger messages only when one side has a Rigidbody or is a CharacterController.
        static bool Moves(Collider c) { return c is CharacterController || c.GetComponent<Rigidbody>() != null; }
        static void Send(string msg, Collider[] p)
        {
            if (p[0]) p[0].gameObject.SendMessage(msg, p[1], SendMessageOptions.DontRequireReceiver);
            if (p[1]) p[1].gameObject.SendMessage(msg, p[0], SendMessageOptions.DontRequireReceiver);
        }
        internal static void Reset() { s_Touching.Clear(); }
    }
}
