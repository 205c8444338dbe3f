// The engine's stand-in: plain 2D physics on axis-aligned boxes (no rotation), stepped once a frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public RigidbodyConstraints2D constraints;
        Vector2 force;

        public void AddForce(Vector2 f) => force += f;
        /// <summary>
        /// No mass is kept: forces and impulses act as they would on Unity's default mass of 1.
        /// </summary>
        public void AddForce(Vector2 f, ForceMode2D mode)
        {
            if (mode == ForceMode2D.Impulse) velocity += f;
            else force += f;
        }

        internal bool Frozen(int axis) => (constraints & (axis == 0 ? RigidbodyConstraints2D.FreezePositionX : RigidbodyConstraints2D.FreezePositionY)) != 0;

        internal void Step(float dt)
        {
            // Bodies step once per frame with the frame's time, not on Unity's fixed timestep.
            velocity += (force + new Vector2(0, Physics2D.gravity * gravityScale)) * dt;
            force = Vector2.zero;
            if (Frozen(0)) velocity.x = 0;
            if (Frozen(1)) velocity.y = 0;
            transform.position += (Vector3)(velocity * dt);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal virtual Vector2 Half => Vector2.zero;
        internal Vector2 Center => transform.position;
        internal Rigidbody2D Body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.gameObject.GetComponent<Rigidbody2D>() is Rigidbody2D rb) return rb;
                return null;
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Half
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
            }
        }
    }

    public class PlatformEffector2D : Behaviour
    {
        public float surfaceArc = 180;
    }

    public class Collision2D
    {
        internal Collider2D collider;
        public Transform transform => collider.transform;
    }

    public static class Physics2D
    {
        internal const float gravity = -9.81f;
        const float Touch = 1e-4f;
        static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
        static Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();

        public static void IgnoreCollision(Collider2D a, Collider2D b)
        {
            ignored.Add((a, b));
            ignored.Add((b, a));
        }

        /// <summary>The first enabled collider on one of the mask's layers that the circle touches.</summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (Collider2D c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Vector2 d = point - c.Center, h = c.Half;
                float dx = Math.Max(Math.Abs(d.x) - h.x, 0), dy = Math.Max(Math.Abs(d.y) - h.y, 0);
                if (dx * dx + dy * dy <= radius * radius + Touch) return c;
            }
            return null;
        }

        static List<Collider2D> Colliders() => Engine.Active<Collider2D>().FindAll(c => c.enabled);

        /// <summary>Moves the bodies, pushes solid pairs apart, then sends the trigger and collision messages.</summary>
        internal static void Step(float dt)
        {
            foreach (Rigidbody2D body in Engine.Active<Rigidbody2D>()) body.Step(dt);

            List<Collider2D> cols = Colliders();
            var now = new Dictionary<(Collider2D, Collider2D), bool>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    Rigidbody2D ra = a.Body, rb = b.Body;
                    if (ra == rb || ignored.Contains((a, b))) continue;
                    Vector2 d = a.Center - b.Center, ha = a.Half, hb = b.Half;
                    float ox = ha.x + hb.x - Math.Abs(d.x), oy = ha.y + hb.y - Math.Abs(d.y);
                    if (ox < -Touch || oy < -Touch) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger)
                    {
                        // Here an effector blocks from every side unless its surfaceArc is 0 or
                        // less; Unity's lets bodies through from below, and only for colliders
                        // marked as used by the effector.
                        if (PassesThrough(a) || PassesThrough(b)) continue;
                        int axis = ox < oy ? 0 : 1;
                        float depth = Math.Min(ox, oy), sign = (axis == 0 ? d.x : d.y) >= 0 ? 1 : -1;
                        bool ma = ra != null && !ra.Frozen(axis), mb = rb != null && !rb.Frozen(axis);
                        if (depth > 0 && (ma || mb))
                        {
                            // Two movable bodies share the overlap equally whatever their size, as
                            // no mass exists here; Unity weighs the push by mass.
                            float share = ma && mb ? depth / 2 : depth;
                            if (ma) Push(ra, axis, sign, share);
                            if (mb) Push(rb, axis, -sign, share);
                        }
                    }
                    now[(a, b)] = trigger;
                }

            var previous = contacts;
            contacts = now;
            foreach (var pair in now)
            {
                bool had = previous.TryGetValue(pair.Key, out bool wasTrigger) && wasTrigger == pair.Value;
                if (!had && previous.ContainsKey(pair.Key)) Message(pair.Key, wasTrigger, "Exit");
                if (!had) Message(pair.Key, pair.Value, "Enter");
                if (pair.Value) Message(pair.Key, true, "Stay");
            }
            foreach (var pair in previous)
                if (!now.ContainsKey(pair.Key)) Message(pair.Key, pair.Value, "Exit");
        }

        static bool PassesThrough(Collider2D c) => c.GetComponent<PlatformEffector2D>() is PlatformEffector2D e && e.surfaceArc <= 0;

        // Moves the body out along the axis and takes away its velocity into the other.
        static void Push(Rigidbody2D body, int axis, float sign, float depth)
        {
            Vector3 p = body.transform.position;
            if (axis == 0) { p.x += sign * depth; if (body.velocity.x * sign < 0) body.velocity.x = 0; }
            else { p.y += sign * depth; if (body.velocity.y * sign < 0) body.velocity.y = 0; }
            body.transform.position = p;
        }

        /// <summary>
        /// No OnCollisionStay2D is ever sent here, while Unity sends it at each step that a solid
        /// pair stays in touch.
        /// </summary>
        static void Message((Collider2D a, Collider2D b) pair, bool trigger, string phase)
        {
            if (trigger)
            {
                Engine.Send(pair.a.gameObject, "OnTrigger" + phase + "2D", pair.b);
                Engine.Send(pair.b.gameObject, "OnTrigger" + phase + "2D", pair.a);
            }
            else if (phase != "Stay")
            {
                Engine.Send(pair.a.gameObject, "OnCollision" + phase + "2D", new Collision2D { collider = pair.b });
                Engine.Send(pair.b.gameObject, "OnCollision" + phase + "2D", new Collision2D { collider = pair.a });
            }
        }
    }
}
