// Stands in for Unity's physics: not Unity, plain boxes. Once a frame, before Update, bodies fall and
// move by their velocity and are pushed out of solid colliders, then the colliders that overlapped
// get their contact messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        /// <summary>Physics leaves a kinematic body alone.</summary>
        public bool isKinematic;
    }

    public abstract class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
        internal abstract Vector3 Min { get; }
        internal abstract Vector3 Max { get; }
    }

    /// <summary>An axis-aligned box about its object's position.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Vector3 Min => transform.position + center - size / 2;
        internal override Vector3 Max => transform.position + center + size / 2;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    static class Physics
    {
        const float Gravity = 9.81f;
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        internal static void Step(float deltaTime)
        {
            var active = Host.objects.Where(g => g.activeInHierarchy).ToList();
            foreach (var body in active.SelectMany(g => g.components.OfType<Rigidbody>()).Where(b => !b.isKinematic))
            {
                if (body.useGravity) body.velocity.y -= Gravity * deltaTime;
                body.transform.position += body.velocity * deltaTime;
            }

            var colliders = active.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (Overlap(colliders[i], colliders[j], out _)) now.Add((colliders[i], colliders[j]));
            foreach (var c in colliders.Where(c => !c.isTrigger))
            {
                var body = c.GetComponent<Rigidbody>();
                if (body == null || body.isKinematic) continue;
                foreach (var other in colliders.Where(o => !o.isTrigger && o.gameObject != c.gameObject))
                {
                    if (!Overlap(c, other, out var push)) continue;
                    int axis = 0;
                    for (int k = 1; k < 3; k++) if (Mathf.Abs(push[k]) < Mathf.Abs(push[axis])) axis = k;
                    var move = Vector3.zero;
                    move[axis] = push[axis];
                    body.transform.position += move;
                    if (body.velocity[axis] * push[axis] < 0) body.velocity[axis] = 0;
                    // Resting on top, a body moves with what is below it, as friction would;
                    // it stands still where that has no Rigidbody.
                    if (axis != 1 || push.y <= 0) continue;
                    var below = other.GetComponent<Rigidbody>();
                    var carry = below == null ? Vector3.zero : below.velocity;
                    body.velocity = new Vector3(carry.x, body.velocity.y, carry.z);
                }
            }

            foreach (var pair in now) Tell(pair, contacts.Contains(pair) ? "Stay" : "Enter");
            foreach (var pair in contacts.Where(p => !now.Contains(p))) Tell(pair, "Exit");
            contacts = now;
        }

        /// <summary>Whether two boxes overlap, and how far a must move on each axis to leave b.</summary>
        static bool Overlap(Collider a, Collider b, out Vector3 push)
        {
            push = Vector3.zero;
            Vector3 aMin = a.Min, aMax = a.Max, bMin = b.Min, bMax = b.Max;
            for (int k = 0; k < 3; k++)
            {
                float up = bMax[k] - aMin[k], down = aMax[k] - bMin[k];
                if (up <= 0 || down <= 0) return false;
                push[k] = up < down ? up : -down;
            }
            return true;
        }

        /// <summary>Trigger messages when either is a trigger, else collision messages, to both sides.</summary>
        static void Tell((Collider a, Collider b) pair, string phase)
        {
            bool trigger = pair.a.isTrigger || pair.b.isTrigger;
            Send(pair.a, pair.b, trigger, phase);
            Send(pair.b, pair.a, trigger, phase);
        }

        static void Send(Collider to, Collider other, bool trigger, string phase)
        {
            if (!to || !to.gameObject.activeInHierarchy) return;
            if (trigger) Host.Send(to.gameObject, "OnTrigger" + phase, other);
            else Host.Send(to.gameObject, "OnCollision" + phase, new Collision { gameObject = other.gameObject });
        }
    }
}
