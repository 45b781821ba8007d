/*
 * Holds the level's scripted objects and exposes the switches that other scripts call. The
 * entrance and exit triggers enable the cinematics, and picking up the photo activates the
 * monster, the exit and the photo map. Awake hides all of them, so each appears only through those
 * calls.
 */
using UnityEngine;

public class LevelOneController : MonoBehaviour
{
    [Header("Entrance")]
    [SerializeField]
    private GameObject EntranceCinematic;

    [Header("Exit")]
    [SerializeField]
    private GameObject ExitTrigger;
    [SerializeField]
    private GameObject ExitOrb;
    [SerializeField]
    private GameObject ExitCinematic;

    [Header("Monster")]
    [SerializeField]
    private GameObject Monster;

    [Header("PhotoMap")]
    [SerializeField]
    private GameObject PhotoMap;
    [SerializeField]
    private bool PhotoMapPickedUp;

    private void Awake()
    {
        Monster.SetActive(false);
        EntranceCinematic.SetActive(false);
        ExitCinematic.SetActive(false);
        ExitTrigger.SetActive(false);
        PhotoMap.SetActive(false);
        ExitOrb.SetActive(false);
    }

    void Start()
    {
        
    }

    void Update()
    {
        // Toggling needs PhotoMapPickedUp, which ActivateMonster or the Inspector sets. GetKeyDown
        // flips the map once per Space press, not every frame it is held.
        if (PhotoMapPickedUp)
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                if (PhotoMap.activeInHierarchy)
                {
                    PhotoMap.SetActive(false);
                }
                else
                {
                    PhotoMap.SetActive(true);
                }
            }
        }
    }

    public void ActivateMonster()
    {
        // The monster is placed before it is enabled, so it appears at this spawn point rather
        // than wherever it was last left.
        Monster.transform.position = new Vector3(16, 1, 32);
        Monster.SetActive(true);
        ExitTrigger.SetActive(true);
        ExitOrb.SetActive(true);
        PhotoMap.SetActive(true);
        PhotoMapPickedUp = true;
    }

    public void CloseEntrance()
    {
        EntranceCinematic.SetActive(true);
    }

    public void OpenExit()
    {
        ExitCinematic.SetActive(true);
    }
}
