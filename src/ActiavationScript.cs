/*
 * Hides the cutscene object on Awake, then shows it while Space is held; nothing here hides it
 * again.
 */
using UnityEngine;

public class ActiavationScript : MonoBehaviour
{
    public GameObject cutscene;

    private void Awake()
    {
        cutscene.SetActive(false);
    }

    private void Update()
    {
        if (Input.GetKey(KeyCode.Space))
        {
            cutscene.SetActive(true);
        }
    }
}
