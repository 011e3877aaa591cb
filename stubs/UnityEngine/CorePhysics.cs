// Stand-in for the Unity engine: colliders, raycasts, rigidbodies, layers, the animator and cameras.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool isKinematic;
        public bool useGravity = true;

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        /// <summary>
        /// Velocity changes immediately in this stub, without any solver step. Unity accumulates
        /// the force and applies it to velocity only during the next physics simulation step.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                default: velocity += force; break;
            }
        }
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

        internal abstract Bounds WorldBounds();
        // Distance along the ray to the surface and the normal there; rays starting inside miss.
        internal abstract bool Intersect(Ray ray, out float distance, out Vector3 normal);

        internal bool Overlaps(Collider other)
        {
            SphereCollider a = this as SphereCollider, b = other as SphereCollider;
            if (a != null && b != null)
            {
                float r = a.WorldRadius + b.WorldRadius;
                return (a.WorldCenter - b.WorldCenter).sqrMagnitude <= r * r;
            }
            if (a != null || b != null)
            {
                SphereCollider s = a ?? b;
                Bounds box = (a != null ? other : this).WorldBounds();
                Vector3 c = s.WorldCenter;
                Vector3 p = new Vector3(Mathf.Clamp(c.x, box.min.x, box.max.x), Mathf.Clamp(c.y, box.min.y, box.max.y), Mathf.Clamp(c.z, box.min.z, box.max.z));
                return (p - c).sqrMagnitude <= s.WorldRadius * s.WorldRadius;
            }
            return WorldBounds().Intersects(other.WorldBounds());
        }
    }

    public struct Bounds
    {
        public Vector3 min, max;
        public bool Intersects(Bounds o)
        {
            return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        Vector3 HalfExtents
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
            }
        }

        internal override Bounds WorldBounds()
        {
            Vector3 h = HalfExtents, c = transform.TransformPoint(center);
            Quaternion r = transform.rotation;
            Vector3 e = Vector3.zero;
            foreach (Vector3 axis in new[] { r * new Vector3(h.x, 0, 0), r * new Vector3(0, h.y, 0), r * new Vector3(0, 0, h.z) })
                e += new Vector3(Math.Abs(axis.x), Math.Abs(axis.y), Math.Abs(axis.z));
            return new Bounds { min = c - e, max = c + e };
        }

        internal override bool Intersect(Ray ray, out float distance, out Vector3 normal)
        {
            distance = 0; normal = Vector3.zero;
            Quaternion inv = Quaternion.Inverse(transform.rotation);
            Vector3 o = inv * (ray.origin - transform.TransformPoint(center));
            Vector3 d = inv * ray.direction;
            Vector3 h = HalfExtents;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { h.x, h.y, h.z };
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            int axis = -1; float sign = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-8f)
                {
                    if (os[i] < -hs[i] || os[i] > hs[i]) return false;
                    continue;
                }
                float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
                float s = -1;
                if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; s = 1; }
                if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
                if (t2 < tmax) tmax = t2;
                if (tmin > tmax) return false;
            }
            if (tmin < 0 || axis < 0) return false;
            distance = tmin;
            Vector3 n = Vector3.zero;
            if (axis == 0) n.x = sign; else if (axis == 1) n.y = sign; else n.z = sign;
            normal = transform.rotation * n;
            return true;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
        internal float WorldRadius
        {
            get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
        }

        internal override Bounds WorldBounds()
        {
            Vector3 e = Vector3.one * WorldRadius;
            return new Bounds { min = WorldCenter - e, max = WorldCenter + e };
        }

        internal override bool Intersect(Ray ray, out float distance, out Vector3 normal)
        {
            distance = 0; normal = Vector3.zero;
            Vector3 m = ray.origin - WorldCenter;
            float r = WorldRadius;
            float c = Vector3.Dot(m, m) - r * r;
            if (c <= 0) return false;
            float b = Vector3.Dot(m, ray.direction);
            float disc = b * b - c;
            if (b > 0 || disc < 0) return false;
            distance = -b - (float)Math.Sqrt(disc);
            normal = (ray.GetPoint(distance) - WorldCenter).normalized;
            return true;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 4;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        // The nearest collider on a layer in the mask within maxDistance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float d; Vector3 n;
                if (!c.Intersect(ray, out d, out n) || d > maxDistance || (found && d >= hitInfo.distance)) continue;
                hitInfo = new RaycastHit { point = ray.GetPoint(d), normal = n, distance = d, collider = c };
                found = true;
            }
            return found;
        }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }

        public static int NameToLayer(string layerName)
        {
            foreach (var p in EngineHost.s_Layers) if (p.Value == layerName) return p.Key;
            return -1;
        }
        public static string LayerToName(int layer)
        {
            string n;
            return EngineHost.s_Layers.TryGetValue(layer, out n) ? n : "";
        }
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) mask |= 1 << l; }
            return mask;
        }
    }

    public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

    // A parameter store: no controller runs here, so parameters keep what scripts set.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();
        readonly Dictionary<AvatarIKGoal, Vector3> m_IKPosition = new Dictionary<AvatarIKGoal, Vector3>();
        readonly Dictionary<AvatarIKGoal, Quaternion> m_IKRotation = new Dictionary<AvatarIKGoal, Quaternion>();
        readonly Dictionary<AvatarIKGoal, float> m_IKPositionWeight = new Dictionary<AvatarIKGoal, float>();
        readonly Dictionary<AvatarIKGoal, float> m_IKRotationWeight = new Dictionary<AvatarIKGoal, float>();
        float m_LookAtWeight;
        Vector3 m_LookAtPosition;

        T Get<T>(string name) { object v; return m_Params.TryGetValue(name, out v) && v is T ? (T)v : default(T); }

        /// <summary>
        /// Setting any name creates that parameter in this stub. Reading a name that was never set,
        /// or one stored under another type, gives the type's default. Unity's Animator instead
        /// logs a warning for a parameter its controller does not define and does not create it.
        /// </summary>
        public void SetBool(string name, bool value) { m_Params[name] = value; }
        public bool GetBool(string name) { return Get<bool>(name); }
        public void SetFloat(string name, float value) { m_Params[name] = value; }
        public float GetFloat(string name) { return Get<float>(name); }
        public void SetInteger(string name, int value) { m_Params[name] = value; }
        public int GetInteger(string name) { return Get<int>(name); }
        public void SetTrigger(string name) { m_Params[name] = true; }
        public void ResetTrigger(string name) { m_Params[name] = false; }

        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { m_IKPosition[goal] = goalPosition; }
        public Vector3 GetIKPosition(AvatarIKGoal goal) { Vector3 v; return m_IKPosition.TryGetValue(goal, out v) ? v : Vector3.zero; }
        public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { m_IKRotation[goal] = goalRotation; }
        public Quaternion GetIKRotation(AvatarIKGoal goal) { Quaternion q; return m_IKRotation.TryGetValue(goal, out q) ? q : Quaternion.identity; }
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) { m_IKPositionWeight[goal] = value; }
        public float GetIKPositionWeight(AvatarIKGoal goal) { float w; return m_IKPositionWeight.TryGetValue(goal, out w) ? w : 0; }
        public void SetIKRotationWeight(AvatarIKGoal goal, float value) { m_IKRotationWeight[goal] = value; }
        public float GetIKRotationWeight(AvatarIKGoal goal) { float w; return m_IKRotationWeight.TryGetValue(goal, out w) ? w : 0; }
        public void SetLookAtWeight(float weight) { m_LookAtWeight = weight; }
        public void SetLookAtPosition(Vector3 lookAtPosition) { m_LookAtPosition = lookAtPosition; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); }
        }
    }
}
