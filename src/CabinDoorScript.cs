using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Door that opens on E within 7 units and shuts itself after DefaultTimeOut seconds, with a fading
/// prompt facing the camera.
/// </summary>
public class CabinDoorScript : MonoBehaviour
{
    public Animator _animator;
	[SerializeField] private Transform playerRef;

	public float DefaultTimeOut;
    [SerializeField] private float timeOut;
    [Space]
    public string myString;
    private Text myText;
    private Canvas myCanvas;
    public float fadeTime;
    public bool displayInfo;
    private Camera cameraToLookAt;
    private bool playerInRange;

	// Use this for initialization
	void Start()
	{
		playerRef = GameObject.Find("Player").GetComponent<Transform>();
        myText = gameObject.GetComponentInChildren<Text>();
        myText.color = Color.clear; //text display fully transparent
        myCanvas = gameObject.GetComponentInChildren<Canvas>();
        cameraToLookAt = Camera.main;

    }

	void Update()
	{
        if(timeOut > 0)
        {
            // The countdown goes below 0 rather than stopping at it; a negative value is what
            // triggers the close.
            timeOut -= 1f * Time.deltaTime;
        }
        // A timeOut of exactly 0, as before the first open, never closes the door or shows the
        // prompt.
        if (timeOut < 0)
        {
            _animator.SetBool("open", false);
            _animator.SetBool("close", true);
		}
		
        FadeText();
        // Key presses are read here, each frame, not in the physics callbacks.
        if (playerInRange)
            CheckPlayerLocation();
	}

    private void OnTriggerStay(Collider other) //check if player is investigating door
	{
		if (other.CompareTag("Player"))
		playerInRange = true;
	}
    private void OnTriggerExit(Collider other) { //stop showing door text if player leaves
        if (other.tag == "Player")
        {
            displayInfo = false;
            playerInRange = false;
        }

    }

    private void FadeText() //door text, 'example: interact to enter'
    {
        if (displayInfo == true)
        { //text fades in, becomes visible, text canvas remains locked looking towards player
            myText.text = myString;
            // Lerp with a per-frame factor eases toward the target colour rather than finishing at
            // a set time; fading out runs 1.5x faster.
            myText.color = Color.Lerp(myText.color, Color.white, fadeTime * Time.deltaTime);
            myCanvas.transform.LookAt(cameraToLookAt.transform);
            myCanvas.transform.rotation = Quaternion.LookRotation(cameraToLookAt.transform.forward);
        }

        else //text fades away, stays in place looking towards player when gone.
        {
            myText.color = Color.Lerp(myText.color, Color.clear, fadeTime * Time.deltaTime * 1.5f);
        }

    }

    void CheckPlayerLocation() //detect player, show door text, allow interaction
	{
        if((playerRef.position - transform.position).magnitude < 7)
		{
			if(Input.GetKeyDown("e"))
			{
                _animator.SetBool("open", true);
                _animator.SetBool("close", false);
                timeOut = DefaultTimeOut;
                displayInfo = false;
            }
			// The prompt only appears after the door has opened and closed once, since timeOut
			// starts at 0.
			if (timeOut < 0) //door close detected, show text (door is intentionally closed)
			{
	            displayInfo = true;
			}
        }
	}

}
