// Stands in for Unity's physics: box colliders without rotation, raycasts, triggers and rigidbodies with drag, no gravity and no collisions.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    /// <summary>
    /// Unity's base Collider has no size. A sized box there is BoxCollider.
    /// </summary>
    public class Collider : Component {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;
        internal float Hit(Vector3 origin, Vector3 direction) {
            var o = origin - transform.position;
            float[] from = { o.x, o.y, o.z }, along = { direction.x, direction.y, direction.z }, half = { size.x / 2, size.y / 2, size.z / 2 };
            float near = 0, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++) {
                float a = (-half[i] - from[i]) / along[i], b = (half[i] - from[i]) / along[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far ? near : float.NaN;
        }
        internal bool Contains(Vector3 point) => Hit(point, new Vector3()) == 0;
    }

    public class Rigidbody : Component {
        public Vector3 velocity;
        public float mass = 1, drag;
        internal HashSet<Collider> inside = new HashSet<Collider>();
        public void AddForce(Vector3 force) { velocity += force * (Time.deltaTime / mass); }
    }

    public struct RaycastHit {
        public Transform transform;
    }

    public static class Physics {
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => Raycast(origin, direction, out _, maxDistance, layerMask);
        /// <summary>
        /// A box around the origin is hit at distance 0 here. Unity's raycasts do not detect
        /// colliders the ray starts inside.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
            hitInfo = new RaycastHit();
            var along = direction.normalized;
            foreach (var collider in Engine.Active<Collider>().FindAll(c => (layerMask & 1 << c.gameObject.layer) != 0)) {
                float distance = collider.Hit(origin, along);
                if (distance <= maxDistance) {
                    maxDistance = distance;
                    hitInfo.transform = collider.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }
}
