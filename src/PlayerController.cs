/*
 * Runs first-person control each frame. Smoothed mouse look turns the camera's pitch and the
 * body's yaw. Movement then smooths the input, picks walk or sprint speed and passes the matching
 * stamina, hunger and thirst changes to the shared stats component before moving the
 * CharacterController. It also toggles the flashlight when the inventory holds one and briefly
 * enables the pick-up range object on E.
 */
using UnityEngine;
public class PlayerController : MonoBehaviour
{
    private PlayerStats s_playerStats;
    private PlayerInventory s_playerInv;

    [Header("Player Properties")]
    [SerializeField] private Transform playerCamera;
    public float mouseSensitivity = 3.5f;
    [Tooltip("Dont change 'movementSpeed', change 'walkSpeed'/'runSpeed' instead")]
    [SerializeField] private float movementSpeed;
    [SerializeField] private float walkSpeed = 6f;
    [SerializeField] private float runSpeed = 10f;
    [SerializeField] private float jumpSpeed = 10f;
    [SerializeField] private float gravity = -13f;
    [SerializeField, Range(0, 0.5f)] private float moveSmoothTime = 0.3f;
    [SerializeField, Range(0, 0.5f)] private float mouseSmoothTime = 0.3f;

    private float timer;
    [Space]
    private float cameraPitch;
    private Vector2 currentDir = Vector2.zero;
    private Vector2 currentDirVelocity = Vector2.zero;
    private Vector2 currentMouseDelta = Vector2.zero;
    private Vector2 currentMouseDeltaVelocity = Vector2.zero;
    private float velocityY;
    private CharacterController controller;

    private bool flashlightActive = false;
    public GameObject flashlightObj;

    public GameObject pickUpRange;
    public float pickUpCD;

    void Start()
    {
        controller = GetComponent<CharacterController>();
        s_playerStats = GameObject.Find("MasterLogic").GetComponent<PlayerStats>();
        s_playerInv = GameObject.Find("MasterLogic").GetComponent<PlayerInventory>();
    }

    void Update()
    {
        UpdateMouseLook();
        UpdateMovement();

        // The flashlight toggles only while the inventory count is at least 1; flashlightActive
        // mirrors the object's active state.
        if (Input.GetKeyDown(KeyCode.G) && s_playerInv.flashlight >= 1) 
        {
            if (flashlightActive == false)
            {
                flashlightObj.SetActive(true);
                flashlightActive = true;
            }
            else if (flashlightActive == true)
            {
                flashlightObj.SetActive(false);
                flashlightActive = false;
            }
        }
        if (Input.GetKeyDown(KeyCode.E) && pickUpCD <= 0)
        {
            PickUp();
            // The pick-up object stays active for this 0.05 s window, about three frames at 60
            // fps, and the check below turns it off once the cooldown runs out.
            pickUpCD = 0.05f;
        }
        if (pickUpCD > 0)
        {
            pickUpCD -= 1 * Time.deltaTime;
        } 
        if (pickUpCD <= 0)
        {
            pickUpRange.SetActive(false);
        }
    }

    void UpdateMouseLook()
    {
        Vector2 targetMouseDelta = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
        currentMouseDelta = Vector2.SmoothDamp(currentMouseDelta, targetMouseDelta, ref currentMouseDeltaVelocity, mouseSmoothTime);

        cameraPitch -= currentMouseDelta.y * mouseSensitivity;
        // Pitch is held within 80 degrees up or down so the view never flips over. Yaw turns the
        // whole body rather than the camera.
        cameraPitch = Mathf.Clamp(cameraPitch, -80.0f, 80.0f);
        playerCamera.localEulerAngles = Vector3.right * cameraPitch;
        transform.Rotate(Vector3.up * currentMouseDelta.x * mouseSensitivity);
    }

    void PickUp()
    {
        pickUpRange.SetActive(true);
    }

    void UpdateMovement() 
    {
        Vector2 targetDir = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxis("Vertical"));
        // Normalizing keeps diagonal movement from being faster: (1, 1) becomes about (0.707,
        // 0.707).
        targetDir.Normalize();
        currentDir = Vector2.SmoothDamp(currentDir, targetDir, ref currentDirVelocity, moveSmoothTime);
        // Sprinting Function and Funnies

        if (Input.GetAxis("Vertical") > 0f && Input.GetKey(KeyCode.LeftShift) && s_playerStats.stamina > 0)
        {
            // Sprinting counts only while moving forward with stamina left. The HungerManager call
            // here drains on top of the stats component's own per-frame drain, so at drain rate 1
            // hunger falls about 2.125 per second instead of 1. Setting timer to 2 starts the
            // delay before stamina can refill.
            movementSpeed = runSpeed;
            s_playerStats.stamina -= 1 * Time.deltaTime * s_playerStats.staminaDrainRate;
            s_playerStats.HungerManager(0.125f);
            s_playerStats.ThirstManager(0.1f);
            s_playerStats.UpdateStats();
            timer = 2f;
        }
        else
        {
            movementSpeed = walkSpeed;
            timer -= 1 * Time.deltaTime;
            if (s_playerStats.stamina < s_playerStats.maxStamina && timer < 0)
            {
                // Once two seconds pass without sprinting, stamina refills at the drain rate
                // divided by 1.3, about 0.77 per second at rate 1. HungerManager(0) adds one more
                // base-rate hunger drain while it refills.
                s_playerStats.stamina += 1 * Time.deltaTime * (s_playerStats.staminaDrainRate / 1.3f);
                s_playerStats.HungerManager(0f);
                s_playerStats.UpdateStats();
            }
        }

        if (controller.isGrounded)
        {
            // Resetting velocityY and then adding gravity below leaves a small downward velocity
            // on every grounded frame, which keeps the controller pressed to the ground. A jump is
            // read only while grounded.
            velocityY = 0.0f;

            if (Input.GetKeyDown(KeyCode.Space))
            {
                velocityY += jumpSpeed;
            }
        }

        velocityY += gravity * Time.deltaTime;
        Vector3 velocity = (transform.forward * currentDir.y + transform.right * currentDir.x) * movementSpeed + Vector3.up * velocityY;

        controller.Move(velocity * Time.deltaTime);
    }
}
