/*
 * Makes a collectible photo. While the player is inside its trigger a prompt shows, and holding E
 * counts the pickup, activates the level's monster stage, hides the photo and disables its
 * BoxCollider so the pickup cannot run again. Update plays a cue sound as the player draws near.
 */
using UnityEngine;

public class Photo : MonoBehaviour
{
    [Header("Inside")]
    [SerializeField]
    private GameObject photo;
    [SerializeField]
    private GameObject photoback;
    [SerializeField]
    private bool photopickedup;

    [Header("Trackables")]
    [SerializeField]
    private PlayerMovement Player;
    [SerializeField]
    private LevelOneController levelOne;

    [Header("AudioSource")]
    [SerializeField]
    private AudioSource audiosource;
    public AudioClip PhotoSound;
    [SerializeField]
    private bool playedsound;

    [Header("UI")]
    public GameObject PickUpText;

    private void Awake()
    {
        Player = FindObjectOfType<PlayerMovement>();
        levelOne = FindObjectOfType<LevelOneController>();
    }

    void Start()
    {
        PickUpText.SetActive(false);
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            PickUpText.SetActive(true);
            if (Input.GetKey(KeyCode.E))
            {
                // The player object must carry a PhotoCollecter, or GetComponent returns null
                // here.
                other.gameObject.GetComponent<PhotoCollecter>().Pickup();
                levelOne.ActivateMonster();
                photopickedup = true;
                PickUpText.SetActive(false);
                photo.SetActive(false);
                photoback.SetActive(false);
                gameObject.GetComponent<BoxCollider>().enabled = false;
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        PickUpText?.SetActive(false);
    }

    /// <summary>
    /// The cue plays once when the player comes within 7 units and is re-armed only beyond 15
    /// units, so hovering near one edge does not replay it. After pickup it is never re-armed.
    /// </summary>
    void Update()
    {
        if (Vector3.Distance(Player.transform.position, transform.position) < 7 && playedsound == false)
        {
            audiosource.PlayOneShot(PhotoSound);
            playedsound = true;
        }
        if (Vector3.Distance(Player.transform.position, transform.position) > 15 && photopickedup == false)
        {
            playedsound = false;
        }
    }
}
