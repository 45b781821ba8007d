/*
 * Drives a creature on the NavMesh with a two-state machine run every frame. Wander roams random
 * points near a home object and switches to Attack when the player comes within attackdistance.
 * Attack chases the player, halts once within 2 units, resumes at attackSpeed after stopDuration,
 * and returns to Wander beyond 30 units. The roamed, latched, stopped and stopTimer fields carry
 * state between frames, and all of them are reset together on the way back to Wander.
 */
using UnityEngine;
using UnityEngine.AI;

public class MonsterMovement : MonoBehaviour
{
     public enum StateEnum
     {
          Wander,
          Attack
     }

     public StateEnum state;

     [Header("Trackables")]
     [SerializeField] private NavMeshAgent navMeshAgent;
     [SerializeField] private PlayerMovement Player;
     [SerializeField] private GameObject WanderPoint;
     [SerializeField] private GameObject DestinationPoint;
     [SerializeField] private Vector2 RangeValue;
     
     [SerializeField] private bool  stopped;
     [SerializeField] private float stopTimer;
     [SerializeField] private float stopDuration;
     [SerializeField] private float attackdistance;

     [Header("WanderState")]
     [SerializeField] private float wanderSpeed = 10f;
     [SerializeField] private float WanderRange = 50f;
     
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
          // The first PlayerMovement found in the scene is the target, and Wander and Attack read
          // its position every frame.
          Player = FindObjectOfType<PlayerMovement>();
          NewDestination();
     }

     /// <summary>
     /// Places DestinationPoint at a random offset of up to 50 units in the horizontal plane of its
     /// parent and sends the agent there. For example, insideUnitCircle (0.2, -0.5) becomes local
     /// (10, 0, -25). The fixed 50 is separate from WanderRange.
     /// </summary>
     public void NewDestination()
     {
          Vector2 Newpoint = Random.insideUnitCircle * 50;
          DestinationPoint.transform.localPosition = new Vector3(Newpoint.x, 0, Newpoint.y);
          navMeshAgent.SetDestination(DestinationPoint.transform.position);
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
          // roamed gates the looping roam clip so it starts once per wander phase instead of
          // restarting every frame.
          if (roamed == false)
          {
               audioSource.Stop();
               audioSource.loop = true;
               audioSource.clip = MonsterRoam;
               audioSource.Play();
               roamed = true;
          }
          // Inside WanderRange of WanderPoint, the agent picks a new random point whenever it
          // arrives; outside it, the agent is pulled straight back to WanderPoint.
          if (Vector3.Distance(transform.position, WanderPoint.transform.position) < WanderRange)
          {
               if (navMeshAgent.remainingDistance <= navMeshAgent.stoppingDistance)
               {
                    NewDestination();
               }
          }
          else
          {
               navMeshAgent.SetDestination(WanderPoint.transform.position);
          }
          if (Vector3.Distance(transform.position, Player.transform.position) < attackdistance)
          {
               state = StateEnum.Attack;
          }
     }

     private void Attack()
     {
          navMeshAgent.SetDestination(Player.transform.position);

          // The attack clip replaces the roam clip once per chase and sets latched, so stopTimer
          // counts from the first Attack frame.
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
          // The stopped flag makes this halt happen once per chase. Once stopDuration elapses,
          // stopped is set, so later close approaches no longer freeze the agent.
          if (Vector3.Distance(transform.position, Player.transform.position) < 2.0f && stopped == false)
          {
               navMeshAgent.isStopped = true;
               navMeshAgent.velocity = Vector3.zero;
          }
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
