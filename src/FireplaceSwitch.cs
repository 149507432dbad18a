/*
 * Lets the player light the cabin fireplace for a limited burn. Pressing F inside the trigger
 * while the fire is out spends one wood, hides the fireplace prompt, shows the fire object held by
 * MasterReferencer and starts a 300 second countdown. isOn follows that countdown. When it reaches
 * zero, the fire is hidden and the prompt is restored.
 */
using UnityEngine;

public class FireplaceSwitch : MonoBehaviour
{
    private PlayerInventory s_pInv;
    private MasterReferencer s_masterRef;

    public bool playerInRange;
    public bool isOn;
    public float onTimer;
    // Start is called before the first frame update
    void Start()
    {
        s_pInv = GameObject.Find("MasterLogic").GetComponent<PlayerInventory>();
        s_masterRef = GameObject.Find("Referencer").GetComponent<MasterReferencer>();
    }

    // Update is called once per frame
    void Update()
    {
        if(onTimer > 0)
        {
            onTimer -= 1 * Time.deltaTime;
        }
        // isOn must be false, so wood cannot be added to extend a fire that is still burning.
        if(playerInRange && isOn == false && Input.GetKeyDown(KeyCode.F) && s_pInv.woodAmount >= 1)
        {
            s_pInv.woodAmount -= 1;
            s_pInv.UpdateList();

            s_masterRef.firePlaceUI.SetActive(false);
            s_masterRef.cabinfireplace.SetActive(true);
            // Gives 300 seconds of burn per piece of wood. The countdown above already ran this
            // frame, so the full value carries into the next one.
            onTimer = 300;
        }

        if(onTimer > 0 && isOn == false)
        {
            isOn = true;
        }
        // The activeSelf checks keep SetActive from being repeated on every frame while the fire
        // is out.
        if (onTimer <= 0)
        {
            if(isOn == true)
            {
                isOn = false;
            }
            if(s_masterRef.firePlaceUI.activeSelf == false)
            {
                s_masterRef.firePlaceUI.SetActive(true);
            }
            if(s_masterRef.cabinfireplace.activeSelf == true)
            {
                s_masterRef.cabinfireplace.SetActive(false);
            }
            
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            playerInRange = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            playerInRange = false;
        }
    }
}
