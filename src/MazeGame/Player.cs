/*
 * Drives a first-person Rigidbody player from mouse and WASD input and keeps the main camera
 * attached to it. Start locks the cursor and caches the Rigidbody, which Update needs on every
 * frame. Update turns mouse motion into pitch and yaw angles and eases the body's velocity toward
 * the pressed direction. It then moves the camera with the body and gives it the full pitch and
 * yaw, while the body turns only by yaw.
 */
using UnityEngine;

namespace MazeGame
{
public class Player : MonoBehaviour
{
    public float mouseSensitivity = 10f;
    public float movementSpeed = 200f;
    public float smoothTime = 0.3f;
    public Vector3 cameraOffset = Vector3.zero;

    private Rigidbody rb;
    private Vector3 smoothVelocity = Vector3.zero;
    /// <summary>
    /// x holds pitch and y holds yaw in degrees, so the player starts facing yaw 180.
    /// </summary>
    private Vector2 rotMovement = new Vector2(0f, 180f);

    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        rotMovement.x -= Input.GetAxisRaw("Mouse Y") * mouseSensitivity;
        // Pitch stays within -90 to 90 so the camera cannot flip over the vertical.
        rotMovement.x = Mathf.Clamp(rotMovement.x, -90f, 90);
        rotMovement.y += Input.GetAxisRaw("Mouse X") * mouseSensitivity;
        
        //Keep the angles within 360 degrees
        if (rotMovement.y >= 360)
        {
            // A yaw of 365 becomes 5, but only one 360 step is taken per frame.
            rotMovement.y -= 360;
        }
        else if (rotMovement.y < 0f)
        {
            rotMovement.y += 360f;
        }
        
        Vector3 moveDirection = Vector3.zero;

        // If W and S are both held, W wins, and D wins over A in the same way.
        if (Input.GetKey(KeyCode.W))
        {
            moveDirection.z = 1;
        }
        else if (Input.GetKey(KeyCode.S))
        {
            moveDirection.z = -1;
        }

        if (Input.GetKey(KeyCode.D))
        {
            moveDirection.x = 1;
        }
        else if (Input.GetKey(KeyCode.A))
        {
            moveDirection.x = -1;
        }
        
        // Normalizing keeps diagonals from being faster, so (1,0,1) becomes about (0.707,0,0.707)
        // before scaling by movementSpeed, and smoothVelocity carries SmoothDamp's state between
        // frames.
        rb.velocity = Vector3.SmoothDamp(rb.velocity, transform.TransformDirection(moveDirection.normalized) * movementSpeed, ref smoothVelocity, smoothTime);

        Quaternion rotation = Quaternion.Euler(rotMovement.x, rotMovement.y, 0f);

        Camera.main.transform.position = transform.position + cameraOffset;
        Camera.main.transform.rotation = rotation;

        // The body gets only yaw, so looking up or down does not tilt it.
        rb.rotation = Quaternion.Euler(0f, rotMovement.y, 0f);
    }

    /// <summary>
    /// These setters skip the clamp and wrap, which the next Update applies.
    /// </summary>
    public float SetXAxis {
        set{ rotMovement.x = value; }
    }

    public float SetYAxis{
        set { rotMovement.y = value; }
    }
}
}
