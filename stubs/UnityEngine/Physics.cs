// Stand-in for the engine's (Unity's) physics: no contact simulation (the host delivers the
// trigger and collision messages), rigidbodies that move by their velocity, and raycasts against
// collider boxes. The engine itself is not to be had here.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Moves the body by its velocity alone; nothing adds gravity, drag or contact response, unlike
    /// Unity, where a non-kinematic body also falls under gravity by default.
    /// </summary>
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1;
        float stillTime;
        // As in the engine, a body that rests for a while falls asleep until something wakes it.
        public bool IsSleeping() => stillTime > 0.5f;

        public void AddForce(Vector3 force)
        {
            velocity += force / mass * Time.fixedDeltaTime;
            WakeUp();
        }
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
        public void WakeUp() => stillTime = 0;

        internal void Step()
        {
            if (isKinematic) return;
            stillTime = velocity.magnitude < 0.005f ? stillTime + Time.fixedDeltaTime : 0;
            var v = velocity;
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
            transform.position += v * Time.fixedDeltaTime;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        internal virtual Vector3 Center => Vector3.zero;
        internal virtual Vector3 Size => Vector3.one;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 Center => center;
        internal override Vector3 Size => size;
    }

    /// <summary>A contact, as the physics hands it to OnCollisionEnter/Stay/Exit.</summary>
    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        /// <summary>
        /// Casts against every layer (~0), unlike Unity, whose default mask leaves out the Ignore
        /// Raycast layer.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) =>
            Raycast(origin, direction, out hit, Mathf.Infinity, ~0);
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) =>
            Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask);

        /// <summary>The nearest enabled collider box on an active object of the mask's layers; as in the engine,
        /// a box that holds the origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default;
            direction = direction.normalized;
            float best = maxDistance;
            foreach (var go in Host.Objects().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0))
                foreach (var col in go.components.OfType<Collider>().Where(c => c.enabled))
                {
                    var t = col.transform;
                    var o = t.InverseTransformPoint(origin) - col.Center;
                    var d = t.InverseTransformPoint(origin + direction) - col.Center - o;
                    float near = float.NegativeInfinity, far = best;
                    bool miss = false;
                    for (int a = 0; a < 3 && !miss; a++)
                    {
                        float oa = a == 0 ? o.x : a == 1 ? o.y : o.z, da = a == 0 ? d.x : a == 1 ? d.y : d.z;
                        float h = (a == 0 ? col.Size.x : a == 1 ? col.Size.y : col.Size.z) / 2;
                        if (Math.Abs(da) < 1e-9f) { miss = oa < -h || oa > h; continue; }
                        float t1 = (-h - oa) / da, t2 = (h - oa) / da;
                        near = Math.Max(near, Math.Min(t1, t2));
                        far = Math.Min(far, Math.Max(t1, t2));
                        miss = near > far;
                    }
                    if (miss || near < 0 || near >= best) continue;
                    best = near;
                    hit = new RaycastHit { point = origin + direction * near, collider = col };
                }
            return hit.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;

        public static Camera main => Host.Objects()
            .Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>The ray from the camera through a screen point of a 1920 x 1080 screen.</summary>
        public Ray ScreenPointToRay(Vector3 p)
        {
            float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            var local = new Vector3((p.x / Screen.width * 2 - 1) * h * Screen.width / Screen.height, (p.y / Screen.height * 2 - 1) * h, 1);
            // The ray starts at the camera's position, unlike Unity, where it starts on the near
            // clip plane.
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080, unlike Unity, which reports the actual screen or window size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }
}
