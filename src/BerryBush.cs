/*
 * Lets the player eat from a bush once per minute. Pressing F inside its trigger adds 10 hunger,
 * hides the prompt and starts a 60-second countdown. When the countdown ends, the prompt returns
 * and the bush can be picked again.
 */
using UnityEngine;

public class BerryBush : MonoBehaviour
{
    private PlayerStats s_pStats;

    public float timer = 60;
    public bool berriesPicked;
    public bool playerInRange;

    public GameObject berryText;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (playerInRange)
        {
            if(Input.GetKeyDown(KeyCode.F) && !berriesPicked)
            {
                Debug.Log("I should be picking up berries");
                timer = 60;
                berryText.SetActive(false);
                // PlayerStats is looked up on the first pick and reused after that.
                if (s_pStats == null)
                {
                    s_pStats = GameObject.Find("MasterLogic").GetComponent<PlayerStats>();
                }
                s_pStats.hunger = s_pStats.hunger + 10;
                berriesPicked = true;
            }
        }

        if (berriesPicked)
        {
            // The timer can end slightly below zero; reaching zero or less makes the bush pickable
            // again.
            if(timer >= 0)
            {
                timer = timer - 1 * Time.deltaTime;
            }
            if(timer <= 0)
            {
                berriesPicked = false;
                berryText.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Only colliders tagged Player set or clear the in-range flag.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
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
