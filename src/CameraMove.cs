/*
 * Copies cameraPosition's position onto this object every frame, leaving rotation alone.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    public Transform cameraPosition;
    
    // Update is called once per frame
    void Update()
    {
        transform.position = cameraPosition.position;
    }
}
