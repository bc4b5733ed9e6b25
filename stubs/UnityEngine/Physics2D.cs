// Stand-in for Unity's 2D physics: box and circle colliders, rigidbodies moved by their velocity,
// and raycasts returning the nearest hit. Triggers are sent by EngineHost.
using System;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        /// <summary>
        /// The shape ignores the Transform's rotation and scale, so a box stays axis-aligned at its
        /// own size; Unity rotates and scales colliders with their Transform.
        /// </summary>
        internal Vector2 center => (Vector2)transform.position + offset;

        internal Rigidbody2D body
        {
            get
            {
                for (Transform t = transform; !(t is null); t = t.parent)
                {
                    Rigidbody2D rigidbody = t.GetComponent<Rigidbody2D>();
                    if (rigidbody)
                    {
                        return rigidbody;
                    }
                }
                return null;
            }
        }

        // Half size of the box and the rounding around it: a circle is a point rounded by its radius.
        internal abstract Vector2 half { get; }
        internal abstract float round { get; }

        internal bool Overlaps(Collider2D other)
        {
            Vector2 d = center - other.center;
            float gx = Math.Max(0f, Math.Abs(d.x) - half.x - other.half.x);
            float gy = Math.Max(0f, Math.Abs(d.y) - half.y - other.half.y);
            float reach = round + other.round;
            return gx * gx + gy * gy <= reach * reach && (reach > 0f || (gx == 0f && gy == 0f));
        }

        // Distance along the ray to this collider, or null when missed; 0 when the origin is inside.
        internal abstract float? Cast(Vector2 origin, Vector2 direction, float distance);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal override Vector2 half => size * 0.5f;
        internal override float round => 0f;

        internal override float? Cast(Vector2 origin, Vector2 direction, float distance)
        {
            float near = 0f, far = distance;
            float[] o = { origin.x, origin.y }, d = { direction.x, direction.y };
            float[] min = { center.x - half.x, center.y - half.y }, max = { center.x + half.x, center.y + half.y };
            for (int axis = 0; axis < 2; axis++)
            {
                if (Math.Abs(d[axis]) < 1e-6f)
                {
                    if (o[axis] < min[axis] || o[axis] > max[axis])
                    {
                        return null;
                    }
                    continue;
                }
                float t1 = (min[axis] - o[axis]) / d[axis], t2 = (max[axis] - o[axis]) / d[axis];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far)
                {
                    return null;
                }
            }
            return near;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override Vector2 half => Vector2.zero;
        internal override float round => radius;

        internal override float? Cast(Vector2 origin, Vector2 direction, float distance)
        {
            Vector2 m = origin - center;
            float b = m.x * direction.x + m.y * direction.y, c = m.x * m.x + m.y * m.y - radius * radius;
            if (c <= 0f)
            {
                return 0f;
            }
            float disc = b * b - c;
            float t = disc < 0f ? -1f : -b - (float)Math.Sqrt(disc);
            return t < 0f || t > distance ? null : t;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
    }

    public static class Physics2D
    {
        // A zero direction tests the point itself.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
        {
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            Vector2 unit = length > 0f ? direction * (1f / length) : Vector2.zero;
            RaycastHit2D nearest = new RaycastHit2D();
            float best = float.PositiveInfinity;
            // The default mask of -1 takes every layer; Unity's default skips the Ignore Raycast
            // layer.
            foreach (Collider2D collider in EngineHost.Live<Collider2D>().FindAll(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                float? t = collider.Cast(origin, unit, length > 0f ? distance : 0f);
                if (t < best)
                {
                    best = t.Value;
                    nearest = new RaycastHit2D { collider = collider, point = origin + unit * best };
                }
            }
            return nearest;
        }
    }
}
