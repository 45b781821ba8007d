/*
 * An empty marker component; the patrolling creatures collect every instance as a waypoint.
 */
using UnityEngine;

public class PatrolPoint : MonoBehaviour
{
    
}
