/*
 * Runs the bow. Holding the left mouse button builds charge, and releasing fires an arrow if
 * charge has reached 100. The animator state decides when weapon switching is allowed. The arrow
 * count comes from the shared PlayerInventory, which loses one per shot, and the nocked-arrow
 * model and count text follow it each frame. Enabling and disabling the bow swaps its own UI with
 * the normal crosshair.
 */
using UnityEngine;
using UnityEngine.UI;

public class BowLogic : MonoBehaviour
{
    private PlayerInventory s_playerInv;
    private weaponChange s_weaponChange;

    [SerializeField] private float charge;
    [SerializeField] private float chargeMax;
    [SerializeField] private float chargeRate;

    public Transform spawn;
    public Rigidbody arrowObj;

    private Camera mainCamera;
    private GameObject uiRef;

    public GameObject bowUI;
    public GameObject otherUI;

    public Text arrowCountText;

    public GameObject bowArrow;

    public AudioSource bowSound;

    /// <summary>
    /// Seconds left before the next draw or shot; set to 0.5 after each shot.
    /// </summary>
    private float firerateTimer;

    public Animator myAnim;

    public bool canChangeState;

    private void Awake()
    {
        mainCamera = Camera.main;
        s_playerInv = GameObject.Find("MasterLogic").GetComponent<PlayerInventory>();
        uiRef = GameObject.Find("---UI---");
        bowUI = transform.Find("BowUI").gameObject;
        otherUI = uiRef.transform.Find("OriginCrosshair").gameObject;
        arrowCountText = GameObject.Find("ArrowCount").GetComponent<Text>();
        myAnim = GetComponentInParent<Animator>();
        s_weaponChange = GameObject.Find("WeaponList").GetComponent<weaponChange>();
    }
    private void Update()
    {
        if (firerateTimer > 0)
        {
            firerateTimer -= 1 * Time.deltaTime;
        }

        if (s_playerInv.arrowAmount > 0 && firerateTimer <= 0 && bowArrow.activeSelf == false)
        {
            bowArrow.SetActive(true);
        }

        if(s_playerInv.arrowAmount <= 0 && bowArrow.activeSelf == true)
        {
            bowArrow.SetActive(false);
        }

        // Switching weapons is only allowed while the bow rests in its idle state, so a draw or
        // shot can't be cut off; being idle also re-arms canChangeState.
        if(myAnim.GetCurrentAnimatorStateInfo(0).IsName("a_Bow_Idle"))
        {
            canChangeState = true;
            s_weaponChange.switchBlocked = false;
        }
        if (!myAnim.GetCurrentAnimatorStateInfo(0).IsName("a_Bow_Idle"))
        {
            s_weaponChange.switchBlocked = true;
        }
        

        // Update the UI Text
        arrowCountText.text = s_playerInv.arrowAmount.ToString();

        // Charge grows by chargeRate per second until it meets chargeMax, so chargeMax needs to be
        // at least 100 for a full-charge shot to be dependable. canChangeState starts the charge
        // animation only once per draw.
        if (Input.GetMouseButton(0) && charge < chargeMax && firerateTimer <= 0)
        {           
            charge += Time.deltaTime * chargeRate;
            if (canChangeState && s_playerInv.arrowAmount > 0)
            {
                myAnim.Play("a_Bow_Charge");
                canChangeState = false;
            }
        }

        if (Input.GetMouseButtonUp(0) && firerateTimer <= 0)
        {
            if (charge >= 100 && s_playerInv.arrowAmount > 0)
            {
                // The impulse scales with charge: a charge of 130 gives an impulse of 100 along
                // the camera's forward direction.
                Instantiate(arrowObj, spawn.position, Quaternion.LookRotation(mainCamera.transform.forward)).AddForce(mainCamera.transform.forward * (charge / 1.3f), ForceMode.Impulse);
                s_playerInv.arrowAmount--;
                s_playerInv.UpdateList();
                myAnim.Play("a_Bow_Shoot");
                bowArrow.SetActive(false);
                // This half-second cooldown also blocks charging, which keeps the nocked arrow
                // hidden until it ends.
                firerateTimer = 0.5f;
                bowSound.Play();
            }
            if(charge < 99 && s_playerInv.arrowAmount > 0 && charge > 60)
            {
                myAnim.Play("a_Bow_Uncharge");
            }
            if (charge < 60 && s_playerInv.arrowAmount > 0)
            {
                myAnim.Play("a_Bow_Idle");
            }
            // Every release outside the cooldown starts the next draw from zero.
            charge = 0;
        }
    }

    private void OnDisable()
    {
        // Guarded so a missing UI reference doesn't throw during enable or disable.
        if(otherUI != null && bowUI != null)
        { 
            otherUI.SetActive(true);
            bowUI.SetActive(false);
        }
    }

    private void OnEnable()
    {
        if (otherUI != null && bowUI != null)
        { 
            otherUI.SetActive(false);
            bowUI.SetActive(true);
        }
    }
}
