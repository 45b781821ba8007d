/* Stand-in for the Unity engine's physics: rigid bodies moved by forces and drag with no gravity,
 * boxes aligned with the axes, triggers and rays. Each step moves the bodies, then sends
 * OnTriggerEnter, OnTriggerStay on the steps after, and OnTriggerExit to the scripts of each
 * trigger box that overlaps another enabled box, with that box.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force
    }

    public enum RigidbodyConstraints
    {
        FreezeRotation = 112,
        FreezeAll = 126
    }

    public struct LayerMask
    {
        public int value;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
        public bool freezeRotation;
        public RigidbodyConstraints constraints;
        private Vector3 force;

        // With a mass of 1, a force is the change of velocity it makes in a second.
        public void AddForce(Vector3 force, ForceMode mode)
        {
            this.force = this.force + force;
        }

        internal void Step()
        {
            if (constraints == RigidbodyConstraints.FreezeAll)
            {
                velocity = Vector3.zero;
            }
            else
            {
                velocity = (velocity + force * Time.deltaTime) * Math.Max(0, 1 - drag * Time.deltaTime);
                transform.position = transform.position + velocity * Time.deltaTime;
            }
            force = Vector3.zero;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal float Min(int axis) => Axis(transform.position + center, axis) - Axis(size, axis) / 2;

        internal float Max(int axis) => Axis(transform.position + center, axis) + Axis(size, axis) / 2;

        internal static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
    }

    public static class Physics
    {
        internal static readonly HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        /// <summary>
        /// A ray that starts inside a box counts as a hit here, since near starts at 0. Unity
        /// ignores colliders that contain the ray's origin.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, LayerMask layerMask)
        {
            return Boxes(Engine.components)
                .Where(box => (layerMask.value & (1 << box.gameObject.layer)) != 0)
                .Any(box => Hits(box, origin, direction.normalized, maxDistance));
        }

        private static bool Hits(BoxCollider box, Vector3 origin, Vector3 direction, float maxDistance)
        {
            float near = 0;
            float far = maxDistance;
            for (int axis = 0; axis < 3; axis++)
            {
                float from = BoxCollider.Axis(origin, axis);
                float toward = BoxCollider.Axis(direction, axis);
                if (toward == 0)
                {
                    if (from < box.Min(axis) || from > box.Max(axis))
                    {
                        return false;
                    }
                    continue;
                }
                float enter = (box.Min(axis) - from) / toward;
                float leave = (box.Max(axis) - from) / toward;
                near = Math.Max(near, Math.Min(enter, leave));
                far = Math.Min(far, Math.Max(enter, leave));
            }
            return near <= far;
        }

        /// <summary>
        /// Trigger messages go only to the trigger's own scripts, and any two boxes qualify. Unity
        /// also messages the other object and needs a Rigidbody on one of the two.
        /// </summary>
        internal static void Step(Component[] all)
        {
            foreach (Rigidbody body in all.OfType<Rigidbody>().Where(body => body.gameObject.activeInHierarchy))
            {
                body.Step();
            }
            BoxCollider[] boxes = Boxes(all).ToArray();
            HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
            foreach (BoxCollider trigger in boxes.Where(box => box.isTrigger))
            {
                foreach (BoxCollider other in boxes.Where(other => other != trigger && Overlap(trigger, other)))
                {
                    now.Add((trigger, other));
                    Send(trigger, touching.Contains((trigger, other)) ? "OnTriggerStay" : "OnTriggerEnter", other);
                }
            }
            foreach ((BoxCollider trigger, BoxCollider other) in touching.Except(now).ToArray())
            {
                Send(trigger, "OnTriggerExit", other);
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        private static IEnumerable<BoxCollider> Boxes(IEnumerable<Component> among)
        {
            return among.OfType<BoxCollider>().Where(box => box.enabled && box.gameObject.activeInHierarchy);
        }

        private static bool Overlap(BoxCollider a, BoxCollider b)
        {
            return Enumerable.Range(0, 3).All(axis => a.Min(axis) < b.Max(axis) && b.Min(axis) < a.Max(axis));
        }

        private static void Send(BoxCollider trigger, string message, Collider other)
        {
            Engine.Broadcast(Engine.components.Where(component => component.gameObject == trigger.gameObject).ToArray(), message, other);
        }
    }
}
