// Stands in for Unity's 2D physics: bodies move by their velocity, box colliders are triggers, rays find boxes.
using System;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    // A box of size at offset, in its object's local space. Two boxes touch when one's centre is inside the other.
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal Vector2 centre { get { return transform.TransformPoint(offset); } }

        internal bool Contains(Vector2 point)
        {
            Vector3 local = transform.InverseTransformPoint(point);
            return Math.Abs(local.x - offset.x) <= size.x / 2 && Math.Abs(local.y - offset.y) <= size.y / 2;
        }

        // How far along the ray the box begins: 0 from inside, -1 when the ray misses it.
        internal float Entry(Vector2 origin, Vector2 direction)
        {
            Vector3 start = transform.InverseTransformPoint(origin);
            Vector3 step = transform.InverseTransformPoint((Vector3)origin + direction) - start;
            float enter = 0, exit = float.MaxValue;
            float[] from = { start.x - offset.x, start.y - offset.y }, along = { step.x, step.y }, half = { size.x / 2, size.y / 2 };
            for (int axis = 0; axis < 2; axis++)
            {
                if (along[axis] == 0)
                {
                    if (Math.Abs(from[axis]) > half[axis])
                        return -1;
                    continue;
                }
                float t1 = (-half[axis] - from[axis]) / along[axis], t2 = (half[axis] - from[axis]) / along[axis];
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            return enter <= exit ? enter : -1;
        }
    }

    public class Collider : Component
    {
    }

    public struct RaycastHit2D
    {
        public float distance;
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask = -1)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (Collider2D collider in Engine.Live<Collider2D>())
            {
                if (!collider.enabled || (layerMask & 1 << collider.gameObject.layer) == 0)
                    continue;
                float entry = collider.Entry(origin, direction.normalized);
                if (entry >= 0 && entry <= distance)
                    nearest = Math.Min(nearest, entry);
            }
            hit.distance = nearest == float.MaxValue ? 0 : nearest;
            return hit;
        }
    }

    public static class LayerMask
    {
        // For the host: the layer table, by index.
        public static readonly string[] layerNames = new string[32];

        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(layerNames, layerName);
        }
    }
}
