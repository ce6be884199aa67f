// Stand-in for the engine's physics: a collider is an axis-aligned box (the transform's
// position, as large as its world scale); Physics.Raycast finds the nearest enabled collider of
// an active object along a ray; and each frame Host asks for the trigger messages
// (OnTriggerEnter / OnTriggerExit) of the pairs of colliders, at least one a trigger, whose
// boxes start or stop overlapping (also when one is disabled, deactivated or destroyed).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        sealed class PairComparer : IEqualityComparer<(Collider, Collider)>
        {
            public bool Equals((Collider, Collider) a, (Collider, Collider) b) => ReferenceEquals(a.Item1, b.Item1) && ReferenceEquals(a.Item2, b.Item2);
            public int GetHashCode((Collider, Collider) p) => HashCode.Combine(p.Item1.GetHashCode(), p.Item2.GetHashCode());
        }
        static HashSet<(Collider, Collider)> NewPairSet() => new HashSet<(Collider, Collider)>(new PairComparer());
        static HashSet<(Collider, Collider)> touching = NewPairSet();

        static List<Collider> LiveColliders()
        {
            var l = new List<Collider>();
            foreach (Component c in Host.sceneComponents)
                if (c is Collider col && col.enabled && !col.destroyed && col.gameObject.activeInHierarchy) l.Add(col);
            return l;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            RaycastHit[] all = RaycastAll(origin, direction, maxDistance);
            hitInfo = all.Length > 0 ? all[0] : default;
            return all.Length > 0;
        }

        /// <summary>Every hit along the ray, nearest first. Objects on layer 2 ("Ignore
        /// Raycast") and boxes holding the ray's origin are not hit.</summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
        {
            var hits = new List<RaycastHit>();
            Vector3 dir = direction.normalized;
            foreach (Collider c in LiveColliders())
            {
                Bounds b = c.bounds;
                if (c.gameObject.layer == 2 || b.Contains(origin)) continue;
                float dist = Entry(origin, dir, b);
                if (dist >= 0f && dist <= maxDistance)
                    hits.Add(new RaycastHit { collider = c, distance = dist, point = origin + dir * dist });
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        // Where the ray enters the box (slab test), or -1.
        static float Entry(Vector3 o, Vector3 d, Bounds b)
        {
            float tmin = 0f, tmax = float.PositiveInfinity;
            Vector3 lo = b.min, hi = b.max;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return -1f;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
                if (tmin > tmax) return -1f;
            }
            return tmin;
        }

        // Called by Host once a frame, after LateUpdate. A collider does not trigger the
        // colliders of its own object, its parents or its children (one body).
        internal static void CheckTriggers()
        {
            List<Collider> live = LiveColliders();
            var now = NewPairSet();
            var boxes = live.ConvertAll(c => c.bounds);
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    if ((a.isTrigger || b.isTrigger) && !a.transform.IsChildOf(b.transform) && !b.transform.IsChildOf(a.transform)
                        && boxes[i].Intersects(boxes[j])) now.Add((a, b));
                }
            var before = touching;
            touching = now;
            foreach (var p in before)
                if (!now.Contains(p)) { Send(p.Item1, "OnTriggerExit", p.Item2); Send(p.Item2, "OnTriggerExit", p.Item1); }
            foreach (var p in now)
                if (!before.Contains(p)) { Send(p.Item1, "OnTriggerEnter", p.Item2); Send(p.Item2, "OnTriggerEnter", p.Item1); }
        }

        static void Send(Collider to, string message, Collider other)
        {
            if (to.destroyed || !to.gameObject.inScene) return;
            foreach (Component c in to.gameObject.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) Host.CallWith(c, message, other);
        }

        internal static void ResetState() => touching = NewPairSet();
    }
}
