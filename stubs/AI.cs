/* Stand-in for the Unity engine's navigation: there is no navigation mesh, so an agent walks its
 * object in a straight line to its destination at its speed, once each frame after Update.
 */
using System;

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed;
        public float stoppingDistance;
        public bool isStopped;
        public Vector3 velocity;
        private Vector3? destination;

        public float remainingDistance => destination == null ? 0 : Vector3.Distance(transform.position, destination.Value);

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        internal void Move()
        {
            if (!enabled || !gameObject.activeInHierarchy || destination == null)
            {
                return;
            }
            if (isStopped)
            {
                velocity = Vector3.zero;
                return;
            }
            Vector3 way = destination.Value - transform.position;
            float step = Math.Min(speed * Time.deltaTime, way.magnitude);
            velocity = way.normalized * speed;
            transform.position = transform.position + way.normalized * step;
        }
    }
}
