// Engine stand-in: box colliders from each object's position and scale, rays, overlap spheres,
// rigid bodies, the character controller and the contacts that send OnCollisionEnter.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Every collider is an axis-aligned box centred on its object's position and sized by the
    /// absolute local scale, so rotation and the collider's own size and centre count for nothing,
    /// unlike Unity's BoxCollider; Raycast and OverlapSphere test each live collider against that
    /// box.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled = true;

        internal bool Alive
        {
            get { return enabled && !destroyed && gameObject.activeInHierarchy; }
        }

        internal bool HasBody
        {
            get { return GetComponentInParent<Rigidbody>() != null || GetComponentInParent<CharacterController>() != null; }
        }

        internal Vector3 Corner(int sign)
        {
            Vector3 s = transform.localScale;
            return transform.position + new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * (0.5f * sign);
        }

        internal bool Overlaps(Collider other)
        {
            Vector3 a0 = Corner(-1), a1 = Corner(1), b0 = other.Corner(-1), b1 = other.Corner(1);
            for (int i = 0; i < 3; i++)
            {
                if (a1[i] < b0[i] || b1[i] < a0[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Distance along the ray to the box, or -1 when the ray misses it.</summary>
        internal float Cross(Ray ray)
        {
            Vector3 lo = Corner(-1), hi = Corner(1);
            float near = 0f, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i];
                if (Math.Abs(d) < 1e-9f)
                {
                    if (o < lo[i] || o > hi[i])
                    {
                        return -1f;
                    }
                    continue;
                }
                float t1 = (lo[i] - o) / d, t2 = (hi[i] - o) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far)
                {
                    return -1f;
                }
            }
            return near;
        }
    }

    public class BoxCollider : Collider
    {
    }

    public sealed class Collision
    {
        public Collider collider { get; private set; }

        internal Collision(Collider other)
        {
            collider = other;
        }

        public GameObject gameObject { get { return collider.gameObject; } }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezePosition = 14,
        FreezeRotation = 112,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;

        public void AddForce(float x, float y, float z)
        {
            // A force over one physics step of 0.02 s on a body of mass 1.
            velocity += new Vector3(x, y, z) * 0.02f;
        }

        internal void Integrate(float dt)
        {
            if (useGravity)
            {
                velocity += new Vector3(0f, -9.81f, 0f) * dt;
            }
            velocity = new Vector3(Free(RigidbodyConstraints.FreezePositionX, velocity.x),
                Free(RigidbodyConstraints.FreezePositionY, velocity.y),
                Free(RigidbodyConstraints.FreezePositionZ, velocity.z));
            transform.position += velocity * dt;
        }

        float Free(RigidbodyConstraints axis, float value)
        {
            return (constraints & axis) != 0 ? 0f : value;
        }
    }

    public class CharacterController : Component
    {
        /// <summary>
        /// Only shifts the position by the motion, with no collision, sliding or grounding, unlike
        /// Unity's CharacterController.Move.
        /// </summary>
        public void Move(Vector3 motion)
        {
            transform.position += motion;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Tests colliders on every layer with no distance limit, unlike Unity's default Raycast,
        /// which skips the Ignore Raycast layer.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            foreach (Collider c in Engine.All<Collider>())
            {
                float d = c.Alive ? c.Cross(ray) : -1f;
                if (d >= 0f && (hitInfo.collider == null || d < hitInfo.distance))
                {
                    hitInfo.collider = c;
                    hitInfo.distance = d;
                }
            }
            return hitInfo.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            List<Collider> found = new List<Collider>();
            foreach (Collider c in Engine.All<Collider>())
            {
                if (c.Alive && (layerMask & (1 << c.gameObject.layer)) != 0)
                {
                    Vector3 lo = c.Corner(-1), hi = c.Corner(1);
                    Vector3 nearest = new Vector3(Math.Clamp(position.x, lo.x, hi.x), Math.Clamp(position.y, lo.y, hi.y), Math.Clamp(position.z, lo.z, hi.z));
                    if (Vector3.Distance(nearest, position) <= radius)
                    {
                        found.Add(c);
                    }
                }
            }
            return found.ToArray();
        }
    }

    public static class LayerMask
    {
        /// <summary>The project's layer names by number, filled by the host as the Unity project's settings are.</summary>
        public static string[] names = new string[32];

        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(names, layerName);
        }
    }
}
