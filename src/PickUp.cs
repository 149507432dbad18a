/*
 * Shows a floating label over an object. While the player is within 5 units, it sets the child
 * Text to myString and fades it toward white, turning the canvas to match the camera. Otherwise it
 * fades the text out at 1.5 times the rate. Unlike MaterialPickup, it does not collect anything.
 */
using UnityEngine;
using UnityEngine.UI;

public class PickUp : MonoBehaviour
{
    public string myString;
    private Text myText;
    private Canvas myCanvas;
    public float fadeTime;
    public bool displayInfo;
    private Transform playerRef;
    private Camera cameraToLookAt;
    // Start is called before the first frame update
    void Start()
    {
        // The Text and Canvas come from the children with no null check, so both must be present.
        myText = gameObject.GetComponentInChildren<Text>();
        myText.color = Color.clear;
        myCanvas = gameObject.GetComponentInChildren<Canvas>();
        cameraToLookAt = Camera.main;
        playerRef = GameObject.Find("Player").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        FadeText();

        if((transform.position - playerRef.position).magnitude < 5)
        {
            displayInfo = true;
        }
        else { displayInfo = false; }
    }

    void FadeText()
    {
        if(displayInfo == true)
        {
            myText.text = myString;
            myText.color = Color.Lerp(myText.color, Color.white, fadeTime * Time.deltaTime);
            myCanvas.transform.LookAt(cameraToLookAt.transform);
            myCanvas.transform.rotation = Quaternion.LookRotation(this.cameraToLookAt.transform.forward);
        }
        else
        {
            myText.color = Color.Lerp(myText.color, Color.clear, (fadeTime * Time.deltaTime) * 1.5f);
        }
    }
}
