/*
 * Hides its own GameObject on a space press; once inactive it stops updating, so this happens only
 * once.
 */
using UnityEngine;

public class IntroScreen : MonoBehaviour
{
   void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            gameObject.SetActive(false);
        }
    }
}
