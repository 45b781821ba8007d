/*
 * Moves a creature through the scene's PatrolPoint objects in a loop and chases the player once
 * they are within attackdistance. Each frame CheckState runs Wander or Attack. Wander sets the
 * patrol speed and roam audio; Attack switches to the looping attack clip, pauses next to the
 * player, then resumes at attackSpeed. Moving more than 30 units away resets the flags and timer,
 * so the next chase starts fresh with both clips replayed.
 */
using UnityEngine;
using UnityEngine.AI;

public class MonsterMovementThree : MonoBehaviour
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
          // Every PatrolPoint in the scene is collected once at Start, so points added later are
          // not visited.
          patrolPoints = FindObjectsOfType<PatrolPoint>();
          // The guard keeps Start from indexing an empty array; patrolIndex starts at 0.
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
          navMeshAgent.speed = wanderSpeed;
          if (roamed == false)
          {
               audioSource.Stop();
               audioSource.loop = true;
               audioSource.clip = MonsterRoam;
               audioSource.Play();
               roamed = true;
          }
          // On arrival the index advances and wraps; with 3 points it runs 0, 1, 2, 0.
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
          navMeshAgent.SetDestination(Player.transform.position);

          // latched makes the attack clip start once per chase. Because latched is set before the
          // timer check, the timer counts from the first Attack frame.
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
          // Within 2 units the agent halts and its velocity is cleared so it does not slide.
          // stopped keeps this from repeating after the pause ends.
          if (Vector3.Distance(transform.position, Player.transform.position) < 2.0f && stopped == false)
          {
               navMeshAgent.isStopped = true;
               navMeshAgent.velocity = Vector3.zero;
          }
          // Example: with stopDuration 2, about two seconds after the chase begins the agent
          // resumes and moves at attackSpeed for the rest of the chase.
          if (stopTimer > stopDuration)
          {
               navMeshAgent.isStopped = false;
               navMeshAgent.speed = attackSpeed;
               stopped = true;
          }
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
