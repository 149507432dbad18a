/*
 * Runs a campfire that the player lights with wood and then uses to cook up to three pieces of raw
 * meat. Update reads and changes the shared PlayerInventory found on MasterLogic. Pressing F
 * spends one wood to light the fire for 120 seconds, or, while the fire is lit, moves one raw meat
 * onto the first empty slot. Each active slot counts down cookTime and tints its material, and
 * pressing E once the time has run out adds one cooked meat. playerInRange, set by the trigger
 * callbacks, gates every key action, and cooking only advances while the fire is lit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CampfireLogic : MonoBehaviour
{
    public bool isOn;
    public float isOnTimer;
    public bool playerInRange;
    public float cookTime; 
    /// <summary>
    /// Set as soon as one slot is filled during a press, so the later slot checks in the same press
    /// are skipped and each F press places only one piece.
    /// </summary>
    private bool cooking;
    /// <summary>
    /// Number of occupied slots. It rises on each accepted meat press and falls on each collection,
    /// and the placement check only lets it grow while it is below 3.
    /// </summary>
    public int stuffToCook; 
    public GameObject pos1;
    public GameObject pos2;
    public GameObject pos3;
    public GameObject canvasOn;
    public GameObject canvasOff; 
    private float timer1;
    private float timer2; 
    private float timer3;

    private Material mat1;
    private Material mat2;
    private Material mat3;

    public Color ogColour;
    public Color targetColour;
    private PlayerInventory s_playerinv;

    // Start is called before the first frame update
    void Start()
    {
        s_playerinv = GameObject.Find("MasterLogic").GetComponent<PlayerInventory>();

        pos1.SetActive(false); 
        pos2.SetActive(false); 
        pos3.SetActive(false);

        mat1 = pos1.GetComponent<Renderer>().material;
        mat2 = pos2.GetComponent<Renderer>().material;
        mat3 = pos3.GetComponent<Renderer>().material;

        // Only mat1's starting colour is stored, and it serves as the uncooked colour for all
        // three slots.
        ogColour = mat1.color;
        // Every slot starts with the full cook time, and collecting a piece sets its slot back to
        // this value.
        timer1 = cookTime;
        timer2 = cookTime;
        timer3 = cookTime;
    }

    // Update is called once per frame
    void Update()
    {
        if (playerInRange && s_playerinv.woodAmount > 0 && !isOn && Input.GetKeyDown(KeyCode.F))
        {
            RefuelFire();
        }

        if (isOn) 
        {
            // isOnTimer holds the seconds of burn left. RefuelFire sets it to 120.
            isOnTimer -= 1 * Time.deltaTime;

            // When the fire goes out, the meat stays on the slots, but their timers freeze because
            // all slot handling sits inside the isOn block.
            if (isOnTimer < 0) 
            {
                isOn = false; 
                canvasOn.SetActive(false);
                canvasOff.SetActive(true);      
            }


            if (s_playerinv.rawMeatAmount > 0 && Input.GetKeyDown(KeyCode.F) && stuffToCook < 3 && playerInRange)
            {
                stuffToCook++;   

                // The slots are tried in order 1, 2, 3, so a piece goes onto the lowest-numbered
                // free slot.
                if (!pos1.activeSelf && !cooking)
                {
                    s_playerinv.rawMeatAmount--;
                    cooking = true;
                    pos1.SetActive(true);
                }
                if (!pos2.activeSelf && !cooking)
                {
                    s_playerinv.rawMeatAmount--;
                    cooking = true;
                    pos2.SetActive(true);
                }
                if (!pos3.activeSelf && !cooking)
                {
                    s_playerinv.rawMeatAmount--;
                    cooking = true;
                    pos3.SetActive(true);
                }
                cooking = false; 
                s_playerinv.UpdateList();
            }

            //Position 1 
            if (pos1.activeSelf) 
            {
                timer1 -= 1 * Time.deltaTime;           
         
                // t falls from 1 to 0 as the timer runs down, so the colour moves from ogColour to
                // targetColour. For example, cookTime 10 with timer1 at 5 gives an even blend.
                // Color.Lerp clamps t, so a negative timer holds targetColour.
                mat1.color = Color.Lerp(targetColour, ogColour, timer1 / cookTime);

                // A piece can only be collected after its timer reaches zero. The timer and colour
                // are reset before the slot is hidden, so the next piece placed there starts
                // fresh.
                if (timer1 <= 0 && playerInRange && Input.GetKeyDown(KeyCode.E))
                {
                    s_playerinv.cookedMeatAmount++;
                    stuffToCook--;                    
                    timer1 = cookTime; 
                    mat1.color = ogColour; 
                    s_playerinv.UpdateList();
                    pos1.SetActive(false);
                }
            }

            //Position 2 
            if (pos2.activeSelf)
            {
                timer2 -= 1 * Time.deltaTime;                    

                mat2.color = Color.Lerp(targetColour, ogColour, timer2 / cookTime);

                if (timer2 <= 0 && playerInRange && Input.GetKeyDown(KeyCode.E))
                {
                    s_playerinv.cookedMeatAmount++;
                    stuffToCook--;
                    timer2 = cookTime;
                    mat2.color = ogColour;
                    s_playerinv.UpdateList();
                    pos2.SetActive(false);
                }
            }

            //Position 3 
            if (pos3.activeSelf)
            {
                timer3 -= 1 * Time.deltaTime;
                                
                mat3.color = Color.Lerp(targetColour, ogColour, timer3 / cookTime);
                
                if (timer3 <= 0 && playerInRange && Input.GetKeyDown(KeyCode.E))
                {
                    s_playerinv.cookedMeatAmount++;
                    stuffToCook--;
                    timer3 = cookTime;
                    mat3.color = ogColour;
                    s_playerinv.UpdateList();
                    pos3.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Any collider staying in the trigger sets this, and any collider leaving clears it. No tag is
    /// checked.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        playerInRange = true; 
    }

    private void OnTriggerExit(Collider other)
    {
        playerInRange = false; 
    }

    private void RefuelFire() 
    {
        s_playerinv.woodAmount -= 1; 
        canvasOff.SetActive(false);
        canvasOn.SetActive(true);
        // The fire burns for 120 seconds per piece of wood, and it can only be refuelled while it
        // is out.
        isOnTimer = 120;
        isOn = true;
    }
}
