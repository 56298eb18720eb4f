// Stand-in for the Unity engine's Physics2D and RaycastHit2D (UnityEngine): queries on the world boxes of the
// enabled colliders of active objects, and the per-frame trigger messages (Enter/Stay/Exit 2D).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
        public float distance { get; internal set; }
    }

    public static class Physics2D
    {
        const int DefaultRaycastLayers = ~(1 << 2);   // all but "Ignore Raycast"
        static List<(Collider2D a, Collider2D b)> s_Touching = new List<(Collider2D, Collider2D)>();

        // a circle cast that does not move
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = DefaultRaycastLayers) =>
            Array.ConvertAll(CircleCastAll(point, radius, Vector2.zero, float.PositiveInfinity, layerMask), h => h.collider);

        // a ray through the 2-D world: hits the nearest collider whose box holds the ray's point on the collider's z plane
        public static RaycastHit2D GetRayIntersection(Ray ray, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit2D best = default;
            Vector3 o = ray.origin, d = ray.direction;
            if (d.z == 0f) return best;
            foreach (Collider2D c in Colliders(layerMask))
            {
                Bounds b = c.bounds;
                float t = (b.center.z - o.z) / d.z, x = o.x + d.x * t, y = o.y + d.y * t;
                if (t < 0f || t > distance || x < b.min.x || x > b.max.x || y < b.min.y || y > b.max.y) continue;
                if (best.collider == null || t < best.distance)
                    best = new RaycastHit2D { collider = c, distance = t };
            }
            return best;
        }

        public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction,
            float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) =>
            Cast(origin, direction, distance, 0f, 0f, radius, layerMask);

        // the angle is ignored, as colliders ignore rotation
        public static RaycastHit2D[] BoxCastAll(Vector2 origin, Vector2 size, float angle, Vector2 direction,
            float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) =>
            Cast(origin, direction, distance, size.x * 0.5f, size.y * 0.5f, 0f, layerMask);

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction,
            float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) =>
            Cast(origin, direction, distance, 0f, 0f, 0f, layerMask);

        static IEnumerable<Collider2D> Colliders(int layerMask) =>
            Engine.Objects.Where(go => go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0)
                .SelectMany(go => go.GetComponents<Collider2D>()).Where(c => c.enabled);

        // sweeps a box (half extents hx, hy) rounded by radius r from the origin along the direction: every collider
        // it touches within distance, nearest first; a zero direction tests the origin only
        static RaycastHit2D[] Cast(Vector2 o, Vector2 direction, float distance, float hx, float hy, float r, int layerMask)
        {
            Vector2 d = direction.normalized;
            var hits = new List<RaycastHit2D>();
            foreach (Collider2D c in Colliders(layerMask))
            {
                Bounds b = c.bounds;
                float x0 = b.min.x - hx, x1 = b.max.x + hx, y0 = b.min.y - hy, y1 = b.max.y + hy;
                float t = Box(o, d, x0 - r, x1 + r, y0, y1);
                if (r > 0f)
                {
                    t = Nearer(t, Box(o, d, x0, x1, y0 - r, y1 + r));
                    t = Nearer(t, Nearer(Circle(o, d, x0, y0, r), Circle(o, d, x1, y0, r)));
                    t = Nearer(t, Nearer(Circle(o, d, x0, y1, r), Circle(o, d, x1, y1, r)));
                }
                if (t < 0f || t > distance) continue;
                hits.Add(new RaycastHit2D { collider = c, distance = t });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        static float Nearer(float a, float b) => a < 0f ? b : b < 0f ? a : Mathf.Min(a, b);

        // entry time of the ray into the box (0 if it starts inside), -1 if it misses
        static float Box(Vector2 o, Vector2 d, float x0, float x1, float y0, float y1)
        {
            float t0 = 0f, t1 = float.PositiveInfinity;
            return Slab(o.x, d.x, x0, x1, ref t0, ref t1) && Slab(o.y, d.y, y0, y1, ref t0, ref t1) ? t0 : -1f;
        }

        static bool Slab(float o, float d, float lo, float hi, ref float t0, ref float t1)
        {
            if (Mathf.Abs(d) < 1e-6f) return o >= lo && o <= hi;
            float a = (lo - o) / d, b = (hi - o) / d;
            if (a > b) (a, b) = (b, a);
            t0 = Mathf.Max(t0, a);
            t1 = Mathf.Min(t1, b);
            return t0 <= t1;
        }

        // entry time of the ray (unit or zero direction) into the circle around (cx, cy), -1 if it misses
        static float Circle(Vector2 o, Vector2 d, float cx, float cy, float r)
        {
            float mx = o.x - cx, my = o.y - cy, c = mx * mx + my * my - r * r, b = mx * d.x + my * d.y;
            if (c <= 0f) return 0f;
            float disc = b * b - c * (d.x * d.x + d.y * d.y);
            if (b >= 0f || disc < 0f) return -1f;
            return -b - Mathf.Sqrt(disc);
        }

        // stand-in only: once per frame, trigger messages for the pairs of overlapping boxes with a trigger among them
        internal static void StepTriggers()
        {
            Collider2D[] all = Colliders(~0).ToArray();
            Bounds[] boxes = Array.ConvertAll(all, c => c.bounds); // once per collider, not once per pair
            var now = new List<(Collider2D a, Collider2D b)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap(boxes[i], boxes[j]))
                        now.Add((a, b));
                }
            List<(Collider2D a, Collider2D b)> before = s_Touching;
            s_Touching = now;
            foreach (var p in before.Where(p => !Has(now, p)))
                Send("OnTriggerExit2D", p);
            foreach (var p in now)
                Send(Has(before, p) ? "OnTriggerStay2D" : "OnTriggerEnter2D", p);
        }

        static bool Overlap(Bounds a, Bounds b) =>
            a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;

        static bool Has(List<(Collider2D a, Collider2D b)> pairs, (Collider2D a, Collider2D b) p) =>
            pairs.Exists(q => ReferenceEquals(q.a, p.a) && ReferenceEquals(q.b, p.b) || ReferenceEquals(q.a, p.b) && ReferenceEquals(q.b, p.a));

        static void Send(string message, (Collider2D a, Collider2D b) p)
        {
            if (p.a != null) p.a.gameObject.Send(message, p.b);
            if (p.b != null) p.b.gameObject.Send(message, p.a);
        }
    }
}
