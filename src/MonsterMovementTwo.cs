/*
 * A patrol-and-chase creature driven each frame by a Wander/Attack switch. While wandering, it
 * loops through all PatrolPoint objects found at Start and plays the roam clip. Within
 * attackdistance of the player it chases and plays the attack clip. It stops beside the player
 * until stopDuration has passed, then follows at attackSpeed. More than 30 units away, it clears
 * roamed, latched, stopped and stopTimer and goes back to patrolling.
 */
using UnityEngine;
using UnityEngine.AI;

public class MonsterMovementTwo : MonoBehaviour
{
    public enum StateEnum
    {
        Wander,
        Attack
    }

    public StateEnum state;

    [Header("Trackables")]
    [SerializeField] private NavMeshAgent  navMeshAgent;
    [SerializeField] private PlayerMovement Player;

    [SerializeField] private PatrolPoint[] patrolPoints;
    /// <summary>
    /// Index into patrolPoints of the current target; it only moves forward and wraps to 0.
    /// </summary>
    private                  int           patrolIndex;

    [SerializeField] private bool  stopped;
    [SerializeField] private float stopTimer;
    [SerializeField] private float stopDuration;
    [SerializeField] private float attackdistance;

    [Header("WanderState")]
    [SerializeField] private float wanderSpeed = 10f;

    [Header("AttackState")]
    [SerializeField] private float attackSpeed = 3f;
    
     [Header("Audio")]
     public AudioSource audioSource;
     public AudioClip   MonsterRoam;
     public bool       roamed;
     public AudioClip   MonsterAttack;
     public bool        latched;

    private void Awake()
    {
        navMeshAgent = GetComponent<NavMeshAgent>();
    }

    private void Start()
    {
        Player = FindObjectOfType<PlayerMovement>();
        patrolPoints = FindObjectsOfType<PatrolPoint>();
        if (patrolPoints.Length > 0)
        {
            navMeshAgent.SetDestination(patrolPoints[patrolIndex].transform.position);
        }
    }

    private void Update()
    {
        CheckState();
    }

    private void CheckState()
    {
        switch (state)
        {
            case StateEnum.Wander:
                Wander();
                break;
            case StateEnum.Attack:
                Attack();
                break;
        }
    }

    private void Wander()
    {
        // Speed is reapplied on every wander frame, which undoes the attackSpeed set during a
        // chase.
        navMeshAgent.speed = wanderSpeed;
        if (roamed == false)
        {
            audioSource.Stop();
            audioSource.loop = true;
            audioSource.clip = MonsterRoam;
            audioSource.Play();
            roamed = true;
        }
        // A remainingDistance at or below stoppingDistance counts as arrival at the current point.
        if (patrolPoints.Length > 0 && navMeshAgent.remainingDistance <= navMeshAgent.stoppingDistance)
        {
            patrolIndex = patrolIndex + 1;

            if (patrolIndex >= patrolPoints.Length)
            {
                patrolIndex = 0;
            }

            navMeshAgent.SetDestination(patrolPoints[patrolIndex].transform.position);
        }
        if (Vector3.Distance(transform.position, Player.transform.position) < attackdistance)
        {
            state = StateEnum.Attack;
        }
    }

    private void Attack()
    {
        // The destination is refreshed every frame so the path follows a moving player.
        navMeshAgent.SetDestination(Player.transform.position);

        // The attack clip replaces the roam clip once. roamed stays true, so the roam clip returns
        // only after the reset below.
        if (latched == false)
        {
            audioSource.Stop();
            audioSource.loop = true;
            audioSource.clip = MonsterAttack;
            audioSource.Play();
            latched = true;
        }
        if (latched == true)
        {
            stopTimer = stopTimer + Time.deltaTime;
        }
        if (Vector3.Distance(transform.position, Player.transform.position) < 2.0f && stopped == false)
        {
            navMeshAgent.isStopped = true;
            navMeshAgent.velocity = Vector3.zero;
        }
        // Once stopTimer passes stopDuration, this block runs every frame and keeps the agent
        // moving at attackSpeed until the chase ends.
        if (stopTimer > stopDuration)
        {
            navMeshAgent.isStopped = false;
            navMeshAgent.speed = attackSpeed;
            stopped = true;
        }
        // The 30-unit leave distance is fixed and separate from attackdistance.
        if (Vector3.Distance(transform.position, Player.transform.position) > 30)
        {
            roamed = false;
            stopped = false;
            latched = false;
            stopTimer = 0;
            navMeshAgent.isStopped = false;
            state = StateEnum.Wander;
        }
    }
}
