// Stand-in for Unity's 2D physics queries: layers, 2D colliders, Physics2D and Rigidbody2D. There is no
// simulation: queries run over enabled colliders on active objects. Rotation is ignored.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        internal static string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        [SerializeField] private int m_Mask;
        public int value { get { return m_Mask; } set { m_Mask = value; } }
        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int mask) { return new LayerMask { m_Mask = mask }; }
        public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
        public static string LayerToName(int layer) { return layer >= 0 && layer < names.Length ? names[layer] : ""; }
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames)
                if (NameToLayer(n) >= 0) mask |= 1 << NameToLayer(n);
            return mask;
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public Vector2 offset;
        internal Vector2 Center
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y);
            }
        }
        internal abstract bool Contains(Vector2 p);
        internal abstract float Reach { get; }
        internal virtual Vector2 Extents { get { return new Vector2(Reach, Reach); } }
        public Bounds bounds { get { return new Bounds { center = Center, extents = Extents }; } }
    }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        Vector2 Half { get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); } }
        internal override bool Contains(Vector2 p) { Vector2 c = Center, h = Half; return Math.Abs(p.x - c.x) <= h.x && Math.Abs(p.y - c.y) <= h.y; }
        internal override float Reach { get { return Half.magnitude; } }
        internal override Vector2 Extents { get { return Half; } }
    }
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        float R { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
        internal override bool Contains(Vector2 p) { return (p - Center).magnitude <= R; }
        internal override float Reach { get { return R; } }
    }
    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];
        Vector2 World(Vector2 p) { Vector3 s = transform.lossyScale; return Center + new Vector2(p.x * s.x, p.y * s.y); }
        internal override bool Contains(Vector2 p)
        {
            bool inside = false;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
            {
                Vector2 a = World(points[i]), b = World(points[j]);
                if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x) inside = !inside;
            }
            return inside;
        }
        internal override float Reach { get { return points.Length == 0 ? 0 : points.Max(p => (World(p) - Center).magnitude); } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
    }

    public static class Physics2D
    {
        /// <summary>Nearest to the camera first (smaller z), then the newest object, so a child button beats its board.</summary>
        static IEnumerable<Collider2D> All(int layerMask)
        {
            return EngineLoop.sceneObjects.Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
                .Select((g, i) => (g, i)).OrderBy(x => x.g.transform.position.z).ThenByDescending(x => x.i)
                .SelectMany(x => x.g.components.OfType<Collider2D>()).Where(c => c.enabled);
        }
        public static Collider2D OverlapPoint(Vector2 point, int layerMask = -1) { return OverlapPointAll(point, layerMask).FirstOrDefault(); }
        public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask = -1) { return All(layerMask).Where(c => c.Contains(point)).ToArray(); }
        public static int OverlapPointNonAlloc(Vector2 point, Collider2D[] results, int layerMask = -1) { return Fill(OverlapPointAll(point, layerMask), results); }
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = -1) { return OverlapCircleAll(point, radius, layerMask).FirstOrDefault(); }
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = -1)
        {
            // Tests only the given point and the point moved radius toward the collider's center,
            // so a box whose corner or edge touches the circle off that line is missed, where
            // Unity tests the shapes' true overlap.
            return All(layerMask).Where(c => c.Contains(point) || c.Contains(Vector2.MoveTowards(point, c.Center, radius))).ToArray();
        }
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
        {
            RaycastHit2D[] hits = new RaycastHit2D[1];
            return RaycastNonAlloc(origin, direction, hits, distance, layerMask) > 0 ? hits[0] : new RaycastHit2D();
        }
        public static int RaycastNonAlloc(Vector2 origin, Vector2 direction, RaycastHit2D[] results, float distance = float.PositiveInfinity, int layerMask = -1)
        {
            if (direction.magnitude < 1e-6f)
                return Fill(OverlapPointAll(origin, layerMask).Select(c => new RaycastHit2D { collider = c, point = origin }).ToArray(), results);
            // An unbounded ray stops at 1000 units here, whereas Unity's has no such limit.
            if (float.IsInfinity(distance)) distance = 1000;
            return LinecastNonAlloc(origin, origin + direction / direction.magnitude * distance, results, layerMask);
        }
        /// <summary>Walks the segment in small steps and reports each collider where the walk first enters it.</summary>
        public static int LinecastNonAlloc(Vector2 start, Vector2 end, RaycastHit2D[] results, int layerMask = -1)
        {
            var hits = new List<RaycastHit2D>();
            var cols = All(layerMask).ToList();
            // Samples every 0.02 units, so a collider thinner than a step can be skipped, and each
            // hit point is the first sample inside rather than the exact surface point Unity
            // reports.
            int steps = Math.Max(1, (int)((end - start).magnitude / 0.02f));
            for (int i = 0; i <= steps; i++)
            {
                Vector2 p = start + (end - start) * (i / (float)steps);
                foreach (Collider2D c in cols)
                    if (!hits.Any(h => h.collider == c) && c.Contains(p)) hits.Add(new RaycastHit2D { collider = c, point = p });
            }
            return Fill(hits.ToArray(), results);
        }
        static int Fill<T>(T[] found, T[] results)
        {
            int n = Math.Min(found.Length, results.Length);
            Array.Copy(found, results, n);
            return n;
        }
    }

    public class Rigidbody2D : Component
    {
        /// <summary>
        /// Moves the transform at once, whereas Unity moves the body during the next physics step.
        /// </summary>
        public void MovePosition(Vector2 position) { transform.position = new Vector3(position.x, position.y, transform.position.z); }
    }
}
