/*
 * Opens and closes the cabin door with F while the player is in its trigger, playing the door
 * animation and sound each time. Opening starts a 7 second timer, and the door closes itself when
 * the timer runs out while it is still open.
 */
using UnityEngine;

public class LogCabinDoorLogic : MonoBehaviour
{
    public Animator myAnim;
    public bool playerInRange;
    public bool isopened;
    public float timer;

    public AudioSource doorsound;
    // Start is called before the first frame update
    void Start()
    {
        // Replaces any inspector value with the AudioSource on this object, so one must be
        // attached here.
        doorsound = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (playerInRange)
        {
            if (Input.GetKeyDown(KeyCode.F) && isopened == false)
            {
                isopened = true;
                myAnim.Play("a_Door_Open");
                doorsound.Play();
                timer = 7;
            }
            else if (Input.GetKeyDown(KeyCode.F) && isopened == true)
            {
                // Reached only through the else, so a press that has just opened the door cannot
                // also close it in the same frame.
                isopened = false;
                myAnim.Play("a_Door_Close");
                doorsound.Play();
            }
        }
        if(timer > 0)
        {
            timer -= 1 * Time.deltaTime;
        }
        // Closing by hand leaves the timer running. This check only acts while the door is open,
        // and reopening sets the timer back to 7.
        if(timer <= 0 && isopened == true)
        {
            myAnim.Play("a_Door_Close");
            doorsound.Play();
            isopened = false;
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
