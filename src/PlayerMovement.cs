/*
 * Moves the player with Rigidbody forces along the orientation transform, reading input in Update
 * and applying force in FixedUpdate. Each Update also caps horizontal speed at moveSpeed and sets
 * drag from a ground raycast. It also freezes the body while the photo map is open.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    [SerializeField] private PhotoController Photo;

    public float moveSpeed;
    public float sprintSpeed;   
    
    public Transform orientation;

    public float  groundDrag;

    public  float playerHeight;
    public  LayerMask whatIsGround;
    private bool      grounded;

    float horizontalInput;
    float verticalInput;

    Vector3 moveDirection;

    Rigidbody rb;

    private void Awake()
    {
        Photo = FindObjectOfType<PhotoController>();
    }

    private void Start()
    {
        rb = GetComponent<Rigidbody>();
        rb.freezeRotation = true;
    }
    private void Update()
    {
        MyInput();
        SpeedControl();
        FreezePosition();
        // The ray reaches half the player height plus 0.2 below the centre; with playerHeight 2 it
        // checks 1.2 units down.
        grounded = Physics.Raycast(transform.position, Vector3.down, playerHeight * 0.5f + 0.2f, whatIsGround);

        if (grounded)
        {
            rb.drag = groundDrag;
        }
        else
        {
            rb.drag = 0;
        }
    }
    void FixedUpdate()
    {
        MovePlayer();
    }

    private void MyInput()
    {
        horizontalInput = Input.GetAxisRaw("Horizontal");
        verticalInput = Input.GetAxisRaw("Vertical");

    }

    private void MovePlayer()
    {
        moveDirection = orientation.forward * verticalInput + orientation.right * horizontalInput;

        // The force is scaled by 10, and SpeedControl then trims any excess speed.
        rb.AddForce(moveDirection * moveSpeed * 10f, ForceMode.Force);
    }

    private void SpeedControl()
    {
        Vector3 flatVel = new Vector3(rb.velocity.x, 0f, rb.velocity.z);

        // Only horizontal velocity is limited, so falling speed is kept. For example, (6, -3, 8)
        // with moveSpeed 5 becomes (3, -3, 4).
        if (flatVel.magnitude > moveSpeed)
        {
            Vector3 limitedVel = flatVel.normalized * moveSpeed;
           
            rb.velocity = new Vector3(limitedVel.x, rb.velocity.y, limitedVel.z);
        }
    }

    private void FreezePosition()
    {
        if (Photo.IsActiveMap == true)
        {
           // FreezeAll stops all motion while the map is open; otherwise only rotation stays
           // frozen.
           rb.constraints = RigidbodyConstraints.FreezeAll;
        }
        else
        {
            rb.constraints = RigidbodyConstraints.FreezeRotation;
        }
    }
}
