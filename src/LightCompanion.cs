/*
 * Moves a NavMeshAgent companion that wanders around a destination marker and steers to memory
 * shards the player approaches. Update dispatches on state each frame. Follow picks random nearby
 * points, scales speed by the player's distance, and switches to a Found state when the player
 * comes within 20 units of an active shard. Each Found state heads for its shard at speed 7 and
 * returns to Follow once that shard object is inactive.
 */
using UnityEngine.AI;
using UnityEngine;

public class LightCompanion : MonoBehaviour
{
    public enum StateEnum
    {
        Follow,
        FoundMemoryOne,
        FoundMemoryTwo,
        FoundMemoryThree
    }
    public StateEnum state;

    [Header("Trackables")]
    [SerializeField]
    private NavMeshAgent Orb;
    [SerializeField]
    private PlayerMovement Player;
    [SerializeField]
    private GameObject WanderPoint;
    [SerializeField]
    private GameObject DestinationPoint;

    [Header("MemoryShards")]
    [SerializeField]
    private GameObject ShardOne;
    [SerializeField]
    private GameObject ShardTwo;
    [SerializeField]
    private GameObject ShardThree;



    private void Awake()
    {
        // These lines replace the Inspector values. The agent must be on this same GameObject, and
        // the first PlayerMovement found in the scene is the one tracked.
        Orb = GetComponent<NavMeshAgent>();
        Player = FindObjectOfType<PlayerMovement>();
    }

    void Start()
    {
        
    }

    void Update()
    {
        CheckState();
    }

    private void CheckState()
    {
        switch(state)
        {
            case StateEnum.Follow:
                Follow();
                break;

            case StateEnum.FoundMemoryOne:
                FoundMemoryOne();
                break;

            case StateEnum.FoundMemoryTwo:
                FoundMemoryTwo();
                break;

            case StateEnum.FoundMemoryThree:
                FoundMemoryThree();
                break;
        }
    }

    /// <summary>
    /// The shard checks run in order one, two, three, so when the player is near several active
    /// shards the last match wins. For example, being near shards one and three gives
    /// FoundMemoryThree. A new wander point is chosen only once the agent is within its stopping
    /// distance of the current one.
    /// </summary>
    private void Follow()
    {
        CheckMemoryOne();
        CheckMemoryTwo();
        CheckMemoryThree();
        IncreaseSpeed();

        if (Orb.remainingDistance <= Orb.stoppingDistance)
        {
            NewDestination();
        }
    }

    private void FoundMemoryOne()
    {
        LockOnMemoryOne();
        FoundSomethingSpeed();
    }

    private void FoundMemoryTwo()
    {
        LockOnMemoryTwo();
        FoundSomethingSpeed();
    }

    private void FoundMemoryThree()
    {
        LockOnMemoryThree();
        FoundSomethingSpeed();
    }

    /// <summary>
    /// Speed is 5 while the player is more than 5 units away and 1 otherwise.
    /// </summary>
    private void IncreaseSpeed()
    {
        if (Vector3.Distance(Player.transform.position, transform.position) > 5)
        {
            Orb.speed = 5;
        }
        else
        {
            Orb.speed = 1;
        }
    }

    private void FoundSomethingSpeed()
    {
        Orb.speed = 7;
    }

    /// <summary>
    /// Picks a point within 0.5 units of the marker parent's origin on its local X-Z plane, sends
    /// the agent to the marker's world position. For example, (0.2, -0.3) becomes local (0.2, 0,
    /// -0.3).
    /// </summary>
    private void NewDestination()
    {
        Vector2 point = Random.insideUnitCircle * 0.5f;
        DestinationPoint.transform.localPosition = new Vector3(point.x, 0, point.y);
        Orb.SetDestination(DestinationPoint.transform.position);
    }

    private void CheckMemoryOne()
    {
        if (ShardOne.activeInHierarchy && Vector3.Distance(Player.transform.position, ShardOne.transform.position) < 20)
        {
            state = StateEnum.FoundMemoryOne;
        }
    }

    private void CheckMemoryTwo()
    {
        if (ShardTwo.activeInHierarchy && Vector3.Distance(Player.transform.position, ShardTwo.transform.position) < 20)
        {
            state = StateEnum.FoundMemoryTwo;
        }
    }

    private void CheckMemoryThree()
    {
        if (ShardThree.activeInHierarchy && Vector3.Distance(Player.transform.position, ShardThree.transform.position) < 20)
        {
            state = StateEnum.FoundMemoryThree;
        }
    }

    /// <summary>
    /// The destination is refreshed each frame while the player stays within 20 units. If the
    /// player goes farther, the agent keeps its last destination, and the state is left only when
    /// the shard is deactivated.
    /// </summary>
    private void LockOnMemoryOne()
    {
        if (ShardOne.activeInHierarchy)
        {
            if (Vector3.Distance(Player.transform.position, ShardOne.transform.position) < 20)
            {
                Orb.SetDestination(ShardOne.transform.position);
            }
        } else
        {
            state = StateEnum.Follow;
        }
    }

    private void LockOnMemoryTwo()
    {
        if (ShardTwo.activeInHierarchy)
        {
            if (Vector3.Distance(Player.transform.position, ShardTwo.transform.position) < 20)
            {
                Orb.SetDestination(ShardTwo.transform.position);
            }
        }
        else
        {
            state = StateEnum.Follow;
        }
    }

    private void LockOnMemoryThree()
    {
        if (ShardThree.activeInHierarchy)
        {
            if (Vector3.Distance(Player.transform.position, ShardThree.transform.position) < 20)
            {
                Orb.SetDestination(ShardThree.transform.position);
            }
        }
        else
        {
            state = StateEnum.Follow;
        }
    }
}
