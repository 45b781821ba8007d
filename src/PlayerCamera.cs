/*
 * First-person mouse look: the camera takes both pitch and yaw, while orintation takes yaw only,
 * so directions taken from it stay level.
 */
using UnityEngine;

public class PlayerCamera : MonoBehaviour
{
    public float SensX;
    public float SensY;

    public Transform orintation;
    private float xRotation;
    private float yRotation;
    private void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    private void Update()
    {
        float mouseX = Input.GetAxisRaw("Mouse X") * Time.deltaTime * SensX;
        float mouseY = Input.GetAxisRaw("Mouse Y") * Time.deltaTime * SensY;

        yRotation = yRotation + mouseX;

        xRotation = xRotation - mouseY;
        // Pitch is clamped to ±90 degrees, straight up and straight down, so the view cannot flip
        // over.
        xRotation = Mathf.Clamp(xRotation, -90, 90);
        
        transform.rotation = Quaternion.Euler(xRotation, yRotation, 0);
        orintation.rotation = Quaternion.Euler(0,yRotation, 0);
    }
}
