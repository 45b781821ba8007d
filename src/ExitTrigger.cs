/*
 * Starts the exit cinematic through the scene's LevelOneController whenever a Player-tagged
 * collider enters this trigger.
 */
using UnityEngine;

public class ExitTrigger : MonoBehaviour
{
    [SerializeField]
    private LevelOneController levelOne;

    private void Awake()
    {
        levelOne = FindObjectOfType<LevelOneController>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            levelOne.OpenExit();
        }
    }
}
