/*
 * Tracks whether a collider tagged Player is inside this trigger. Day4_Events reads the flag as
 * its win zone.
 */
using UnityEngine;

public class WinningTrigger : MonoBehaviour
{
    public bool playerInRange;
    // Start is called before the first frame update
    void Start()
    {
        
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
