/*
 * Applies the shared lamp state machine to the MonsterMovementTwo object. Each frame Update runs
 * the handler for the current state. The On states turn the light on for a player inside a radius
 * of 30, 20 or 10 units as the AnxietyTimer moves through its bands, and go to Off when the
 * monster is within 10 units. Anxious flickers the light on a 3-second cycle with a sound, and Off
 * keeps it dark until the monster is inactive or beyond 10 units.
 */
using UnityEngine;

public class PartTwoLamp : MonoBehaviour
{
    public enum StateEnum
    {
        OnR1,
        OnR2,
        OnR3,
        Anxious,
        Off
    }
    public StateEnum state;

    [Header("Trackables")]
    [SerializeField]
    private PlayerMovement Player;
    [SerializeField]
    private MonsterMovementTwo Monster;
    [SerializeField]
    private AnxietyTimer Timer;

    [Header("Lights")]
    public GameObject WhiteLight;

    [Header("AudioSource")]
    public AudioSource audiosource;

    [Header("On")]
    public AudioClip WhiteOn;
    public bool whiteplayed;

    [Header("Anxious")]
    public AudioClip WhiteFlicker;
    public bool whiteflickered;
    /// <summary>
    /// Time into the flicker pattern. It accumulates only while the player is within 10 units and
    /// restarts after 3 seconds.
    /// </summary>
    private float WhiteFlickerTimer;

    /// <summary>
    /// Each reference is replaced by the first object of that type in the scene, whatever the
    /// Inspector held.
    /// </summary>
    private void Awake()
    {
        Player = FindObjectOfType<PlayerMovement>();
        Monster = FindObjectOfType<MonsterMovementTwo>();
        Timer = FindObjectOfType<AnxietyTimer>();
    }

    void Start()
    {
        WhiteLight.SetActive(false);
    }

    void Update()
    {
        CheckState();
    }

    private void CheckState()
    {
        switch (state)
        {
            case StateEnum.OnR1:
                OnR1();
                break;

            case StateEnum.OnR2:
                OnR2();
                break;

            case StateEnum.OnR3:
                OnR3();
                break;

            case StateEnum.Anxious:
                Anxious();
                break;

            case StateEnum.Off:
                Off();
                break;
        }
    }

    /// <summary>
    /// Checks run top to bottom and the last assignment stands, so band two beats a nearby monster
    /// in the same frame. The light is switched on here but never off; that happens only in Off and
    /// Anxious.
    /// </summary>
    private void OnR1()
    {
        if (Vector3.Distance(Monster.transform.position, transform.position) < 10)
        {
            state = StateEnum.Off;
        }

        if (Timer.OnR2Timer)
        {
            state = StateEnum.OnR2;
        }

        if (Timer.OnR1Timer)
        {
            if (Vector3.Distance(Player.transform.position, transform.position) < 30)
            {
                WhiteLight.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Band two: the light is lit within 20 units without a band check, and the state advances when
    /// band three starts.
    /// </summary>
    private void OnR2()
    {
        if (Vector3.Distance(Monster.transform.position, transform.position) < 10)
        {
            state = StateEnum.Off;
        }

        if (Timer.OnR3Timer)
        {
            state = StateEnum.OnR3;
        }

        if (Vector3.Distance(Player.transform.position, transform.position) < 20)
        {
            WhiteLight.SetActive(true);
        }
    }

    /// <summary>
    /// Band three: the lamp lights for a player within 10 units and the state switches to Anxious
    /// when the last band starts.
    /// </summary>
    private void OnR3()
    {
        if (Vector3.Distance(Monster.transform.position, transform.position) < 10)
        {
            state = StateEnum.Off;
        }

        if (Timer.AnxiousTimer)
        {
            state = StateEnum.Anxious;
        }

        if (Vector3.Distance(Player.transform.position, transform.position) < 10)
        {
            WhiteLight.SetActive(true);
        }
    }

    /// <summary>
    /// Nothing here changes the state. While the player is within 10 units, elapsed time sets the
    /// light: on below 0.3, off to 0.6, on to 0.9, off to 1.2, on afterwards. For example, 0.95 s
    /// is off and 2.0 s is on. On an exact boundary value no branch matches and the light stays as
    /// it was.
    /// </summary>
    private void Anxious()
    {
        if (Vector3.Distance(Player.transform.position, transform.position) < 10)
        {
            WhiteFlickerTimer += Time.deltaTime;

            if (WhiteFlickerTimer > 0 && WhiteFlickerTimer < 0.3)
            {
                // The flag lets the flicker sound play only once per cycle.
                if (!whiteflickered)
                {
                    audiosource.PlayOneShot(WhiteFlicker);
                    whiteflickered = true;
                }
                WhiteLight.SetActive(true);
            }
            if (WhiteFlickerTimer > 0.3 && WhiteFlickerTimer < 0.6)
            {
                WhiteLight.SetActive(false);
            }
            if (WhiteFlickerTimer > 0.6 && WhiteFlickerTimer < 0.9)
            {
                WhiteLight.SetActive(true);
            }
            if (WhiteFlickerTimer > 0.9 && WhiteFlickerTimer < 1.2)
            {
                WhiteLight.SetActive(false);
            }
            if (WhiteFlickerTimer > 1.2)
            {
                WhiteLight.SetActive(true);
            }
            // Once the timer passes 3, the pattern begins again and the sound is re-armed.
            if (WhiteFlickerTimer > 3)
            {
                WhiteFlickerTimer = 0;
                whiteflickered = false;
            }
        }
    }

    /// <summary>
    /// The state leaves Off when the monster is inactive or farther than 10 units, and goes to the
    /// state of whichever band flag is set. The flags are disjoint, so at most one applies. When
    /// none is set (meter at or above 4000, at 0, or on a boundary), it remains Off. The light is
    /// turned off on every call, even the one that picks a new state.
    /// </summary>
    private void Off()
    {
        if (!Monster.gameObject.activeSelf)
        {
            if (Timer.OnR1Timer)
            {
                state = StateEnum.OnR1;
            }

            if (Timer.OnR2Timer)
            {
                state = StateEnum.OnR2;
            }

            if (Timer.OnR3Timer)
            {
                state = StateEnum.OnR3;
            }

            if (Timer.AnxiousTimer)
            {
                state = StateEnum.Anxious;
            }
        }

        if (Vector3.Distance(Monster.transform.position, transform.position) > 10)
        {
            if (Timer.OnR1Timer)
            {
                state = StateEnum.OnR1;
            }

            if (Timer.OnR2Timer)
            {
                state = StateEnum.OnR2;
            }

            if (Timer.OnR3Timer)
            {
                state = StateEnum.OnR3;
            }

            if (Timer.AnxiousTimer)
            {
                state = StateEnum.Anxious;
            }
        }

        WhiteLight.SetActive(false);
    }
}
