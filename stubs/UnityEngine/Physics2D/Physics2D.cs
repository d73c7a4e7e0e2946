// Stand-in for UnityEngine.Physics2D: circle overlap queries, trigger contacts and body motion each fixed step.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics2D
    {
        static readonly List<Collider2D> colliders = new List<Collider2D>();
        static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
        static readonly Dictionary<Collider2D, HashSet<Collider2D>> touching =
            new Dictionary<Collider2D, HashSet<Collider2D>>(ReferenceEqualityComparer.Instance);

        static Physics2D()
        {
            World.FixedStepped += Step;
            World.ResetDone += () =>
            {
                colliders.Clear();
                bodies.Clear();
                touching.Clear();
            };
        }

        /// <summary>The nearest enabled collider on an active object that overlaps the circle, or null.</summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius)
        {
            Collider2D nearest = null;
            float best = float.MaxValue;
            foreach (var c in Live())
            {
                float distance = Vector2.Distance(point, c.WorldCenter);
                if (distance <= radius + c.WorldRadius && distance < best)
                {
                    best = distance;
                    nearest = c;
                }
            }
            return nearest;
        }

        internal static void Register(Collider2D c)
        {
            if (!colliders.Contains(c)) colliders.Add(c);
        }

        internal static void Unregister(Collider2D c)
        {
            colliders.Remove(c);
            touching.Remove(c);
            foreach (var set in touching.Values) set.Remove(c);
        }

        internal static void Register(Rigidbody2D body)
        {
            if (!bodies.Contains(body)) bodies.Add(body);
        }

        internal static void Unregister(Rigidbody2D body) => bodies.Remove(body);

        // The colliders that take part now (enabled colliders on active objects register themselves), as a
        // copy: trigger handlers may switch colliders on or off.
        static List<Collider2D> Live() => new List<Collider2D>(colliders);

        static void Step()
        {
            bodies.RemoveAll(b => b == null);
            foreach (var body in bodies.ToArray()) body.Move(Time.fixedDeltaTime);

            // Pairs with a trigger that overlap now but did not at the last step get OnTriggerEnter2D on both sides.
            var live = Live();
            var entered = new List<(Collider2D, Collider2D)>();
            var now = new Dictionary<Collider2D, HashSet<Collider2D>>(ReferenceEqualityComparer.Instance);
            for (int i = 0; i < live.Count; i++)
            {
                var a = live[i];
                Vector2 ca = a.WorldCenter;
                float ra = a.WorldRadius;
                for (int j = i + 1; j < live.Count; j++)
                {
                    var b = live[j];
                    // Trigger pairs are found here with no Rigidbody2D on either side, unlike
                    // Unity, which needs one for trigger messages; pairs without a trigger get no
                    // collision messages here.
                    if (!a.isTrigger && !b.isTrigger || ReferenceEquals(a.gameObject, b.gameObject)) continue;
                    float reach = ra + b.WorldRadius;
                    if ((ca - b.WorldCenter).sqrMagnitude > reach * reach) continue;
                    if (!now.TryGetValue(a, out var set)) now[a] = set = new HashSet<Collider2D>(ReferenceEqualityComparer.Instance);
                    set.Add(b);
                    if (!touching.TryGetValue(a, out var before) || !before.Contains(b)) entered.Add((a, b));
                }
            }
            touching.Clear();
            foreach (var pair in now) touching[pair.Key] = pair.Value;

            // Only OnTriggerEnter2D is sent; Unity also sends OnTriggerStay2D and OnTriggerExit2D,
            // which this stub never does.
            foreach (var (a, b) in entered)
            {
                if (a != null && a.gameObject.activeInHierarchy) a.gameObject.SendMessage("OnTriggerEnter2D", b, SendMessageOptions.DontRequireReceiver);
                if (b != null && b.gameObject.activeInHierarchy) b.gameObject.SendMessage("OnTriggerEnter2D", a, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
