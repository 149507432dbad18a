/*
 * Lets the player drink from a water source. While the player stands inside this object's trigger
 * and presses F with thirst below 100, it calls PlayerStats.Drink(40), adds one water unit to the
 * inventory up to a cap of three, and refreshes the inventory list.
 */
using UnityEngine;

public class DrinkLogic : MonoBehaviour
{
    public bool playerInRange;
    private PlayerStats s_pStats;
    private PlayerInventory s_playerInv;
    // Start is called before the first frame update
    void Start()
    {
        s_pStats = GameObject.Find("MasterLogic").GetComponent<PlayerStats>();
        s_playerInv = GameObject.Find("MasterLogic").GetComponent<PlayerInventory>();
    }

    // Update is called once per frame
    void Update()
    {
        // Because of the thirst test, pressing F at 100 thirst does nothing: no drink and no water
        // unit.
        if(playerInRange && Input.GetKeyDown(KeyCode.F) && s_pStats.thirst < 100)
        {
            s_pStats.Drink(40);
            // Cap example: at 2 units this adds one to reach 3, while at 3 nothing is added and
            // Drink still runs.
            if(s_playerInv.waterAmount < 3)
            {
                s_playerInv.waterAmount += 1;
            }
            s_playerInv.UpdateList();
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
