// Stand-in for Unity's physics: each step moves the active rigidbodies by their velocity and sends
// OnTriggerEnter to both objects when two enabled colliders begin to touch. Spheres and
// world-aligned boxes sized by their transforms' scale; a mover is tested along the whole segment
// it covered in the step, so a fast bullet cannot pass through a duck.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Physics
    {
        static HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();

        internal static void Reset()
        {
            _touching.Clear();
        }

        internal static void Step(float deltaTime)
        {
            Dictionary<GameObject, Vector3> moved = new Dictionary<GameObject, Vector3>();
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject go in Runtime.ActiveObjects())
            {
                Rigidbody body = go.GetComponent<Rigidbody>();
                if (body != null)
                {
                    // Velocity alone moves a body here, with no gravity, drag or collision
                    // response as Unity's Rigidbody would apply.
                    Vector3 step = body.velocity * deltaTime;
                    go.transform.position = go.transform.position + step;
                    moved[go] = step;
                }
                foreach (Component component in go._components)
                    if (component is Collider && ((Collider)component).enabled)
                        colliders.Add((Collider)component);
            }

            HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
            List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; ++i)
                for (int j = i + 1; j < colliders.Count; ++j)
                {
                    Collider a = colliders[i];
                    Collider b = colliders[j];
                    Vector3 stepA, stepB;
                    bool movedA = moved.TryGetValue(a.gameObject, out stepA);
                    bool movedB = moved.TryGetValue(b.gameObject, out stepB);
                    // Any two enabled colliders count here, whether or not either is a trigger,
                    // and only entering is reported. Unity needs a trigger collider and also sends
                    // OnTriggerStay and OnTriggerExit.
                    if (a.gameObject == b.gameObject || (!movedA && !movedB) || !Touch(a, b, stepA - stepB))
                        continue;
                    touching.Add((a, b));
                    if (!_touching.Contains((a, b)) && !_touching.Contains((b, a)))
                        entered.Add((a, b));
                }
            _touching = touching;

            foreach ((Collider a, Collider b) in entered)
            {
                if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
                    a.gameObject.SendMessage("OnTriggerEnter", b);
                if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
                    b.gameObject.SendMessage("OnTriggerEnter", a);
            }
        }

        /// <summary>
        /// Whether a, moving by relativeStep against b in this step, came to touch it.
        /// </summary>
        static bool Touch(Collider a, Collider b, Vector3 relativeStep)
        {
            Vector3 end = a.transform.position - b.transform.position;
            Vector3 start = end - relativeStep;
            Vector3 extentA = Extents(a);
            Vector3 extentB = Extents(b);
            if (a is SphereCollider && b is SphereCollider)
                return DistanceToOrigin(start, end) <= extentA.x + extentB.x;
            return SegmentHitsBox(start, end, extentA + extentB);
        }

        static Vector3 Extents(Collider collider)
        {
            Vector3 scale = collider.transform.lossyScale;
            Vector3 half = new Vector3(MathF.Abs(scale.x), MathF.Abs(scale.y), MathF.Abs(scale.z)) * 0.5f;
            if (collider is SphereCollider)
            {
                float radius = MathF.Max(half.x, MathF.Max(half.y, half.z));
                return new Vector3(radius, radius, radius);
            }
            return half;
        }

        static float DistanceToOrigin(Vector3 start, Vector3 end)
        {
            Vector3 d = end - start;
            float lengthSquared = d.x * d.x + d.y * d.y + d.z * d.z;
            float t = lengthSquared == 0 ? 0 : -(start.x * d.x + start.y * d.y + start.z * d.z) / lengthSquared;
            return (start + d * Math.Clamp(t, 0, 1)).magnitude;
        }

        /// <summary>
        /// Whether the segment meets the box of those half sizes around the origin.
        /// </summary>
        static bool SegmentHitsBox(Vector3 start, Vector3 end, Vector3 half)
        {
            float[] from = { start.x, start.y, start.z };
            float[] to = { end.x, end.y, end.z };
            float[] size = { half.x, half.y, half.z };
            float enter = 0, leave = 1;
            for (int axis = 0; axis < 3; ++axis)
            {
                float d = to[axis] - from[axis];
                if (MathF.Abs(d) < 1e-6f)
                {
                    if (MathF.Abs(from[axis]) > size[axis])
                        return false;
                    continue;
                }
                float t1 = (-size[axis] - from[axis]) / d;
                float t2 = (size[axis] - from[axis]) / d;
                enter = MathF.Max(enter, MathF.Min(t1, t2));
                leave = MathF.Min(leave, MathF.Max(t1, t2));
                if (enter > leave)
                    return false;
            }
            return true;
        }
    }
}
