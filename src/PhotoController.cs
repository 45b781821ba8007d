/*
 * Shows a photo map with the space key and, each frame, reacts to photos that have been picked up
 * by revealing the matching map shard and activating the matching creature. Start hides the map
 * and shards first, so a shard appears only after its photo is taken. A pickup is read from the
 * photo object being inactive in the hierarchy, which other code must cause. The checks repeat
 * every frame, and SetActive(true) on an already active object changes nothing. IsActiveMap
 * mirrors whether the map is open, and PlayerMovement reads it to freeze the player.
 */
using UnityEngine;

public class PhotoController : MonoBehaviour
{
    [Header("PhotoMap")] 
    [SerializeField] private GameObject   PhotoMap;
    [SerializeField] private GameObject   PhotoShardOne;
    [SerializeField] private GameObject   PhotoShardTwo;
    [SerializeField] private GameObject   PhotoShardThree;
    [SerializeField] private GameObject   MapMarker;
    /// <summary>
    /// Public so PlayerMovement can read it; only PhotoMapShow sets it here.
    /// </summary>
    [SerializeField] public  bool         IsActiveMap;

    [Header("Photos")] 
    [SerializeField]  private GameObject One;
    [SerializeField] private GameObject  Two;
    [SerializeField] private GameObject  Three;

    [Header("Anxieties")] 
    [SerializeField]  private GameObject MonsterOne;
    [SerializeField]  private GameObject MonsterTwo;
    [SerializeField]  private GameObject MonsterThree;
    
    void Start()
    {
        ActiveObjects();
    }

    void Update()
    {
        PhotoMapShow();
        PhotoPickUpCheck();
    }

    private void PhotoMapShow()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // The toggle reads PhotoMap's own state, so map, marker and flag stay in step as long
            // as nothing else shows or hides the map.
            if (PhotoMap.activeInHierarchy)
            {
                PhotoMap.SetActive(false);
                MapMarker.SetActive(false);
                IsActiveMap = false;
            }
            else
            {
                PhotoMap.SetActive(true);
                MapMarker.SetActive(true);
                IsActiveMap = true;
            }
        }
    }
    
    private void ActiveObjects()
    {
        PhotoMap.SetActive(false);
        PhotoShardOne.SetActive(false);
        PhotoShardTwo.SetActive(false);
        PhotoShardThree.SetActive(false);
        MonsterOne.SetActive(false);
    }
    
    private void PhotoPickUpCheck()
    {
        if (One.activeInHierarchy == false)
        {
            PhotoShardOne.SetActive(true);
            ActivateMonsterOne();
        }
        if (Two.activeInHierarchy == false)
        {
            PhotoShardTwo.SetActive(true);
            ActivateMonsterTwo();
        }
        if (Three.activeInHierarchy == false)
        {
            PhotoShardThree.SetActive(true);
            ActivateMonsterThree();
        }
    }

    private void ActivateMonsterOne()
    {
        MonsterOne.SetActive(true);
    }

    private void ActivateMonsterTwo()
    {
        MonsterTwo.SetActive(true);
    }

    private void ActivateMonsterThree()
    {
        MonsterThree.SetActive(true);
    }
}
