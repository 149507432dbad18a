/*
 * A collectable resource with no label. When a collider tagged PlayerPickUp enters its trigger, it
 * adds amount units of itemID to PlayerInventory and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class MaterialPickupNoUI : MonoBehaviour
{
    private PlayerInventory s_playerInventory;
    private Transform playerRef;

    public int itemID;
    public int amount;
    // Start is called before the first frame update
    void Start()
    {
        s_playerInventory = GameObject.Find("MasterLogic").GetComponent<PlayerInventory>();

        playerRef = GameObject.Find("Player").GetComponent<Transform>();
    }

    /// <summary>
    /// Needs a trigger collider on this object. Other tags pass through without being collected.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("PlayerPickUp"))
        {
            s_playerInventory.PickUp(itemID, amount);
            Destroy(gameObject);
        }
    }
}
