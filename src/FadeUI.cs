/*
 * Shows a world-space label near the player. Each frame it fades the Text toward white while the
 * player is within 5 units of this object, and toward transparent otherwise; it can also turn the
 * canvas to match the camera. The Text and Canvas can be set in the inspector or found among the
 * children in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeUI : MonoBehaviour
{
    private Transform playerRef;
    public string myString;
    public Text myText;
    public Canvas myCanvas;
    public float fadeTime;
    public bool displayInfo;
    public bool checkTextAutomatically;
    public bool checkCanvasAutomatically = true;
    public bool makeCanvasLookAtCamera;
    private Camera cameraToLookAt;
    // Start is called before the first frame update
    void Start()
    {
        playerRef = GameObject.Find("Player").GetComponent<Transform>();
        if (checkTextAutomatically) { myText = gameObject.GetComponentInChildren<Text>(); }
        // Starts invisible, so the label only appears by fading in.
        myText.color = Color.clear;
        if (checkCanvasAutomatically) { myCanvas = gameObject.GetComponentInChildren<Canvas>(); }
        cameraToLookAt = Camera.main;
        if (myText == null)
        {
            Debug.LogError("bruh you need to assign a TEXT variable to " + gameObject.name);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Fading runs before the distance test, so a change in displayInfo shows from the next
        // frame.
        FadeText();

        if ((transform.position - playerRef.position).magnitude < 5)
        {
            displayInfo = true;
        }
        else { displayInfo = false; }
    }

    void FadeText()
    {
        if (displayInfo == true)
        {
            // Lerp with fadeTime * deltaTime closes a fixed share of the remaining gap each frame,
            // so the fade eases in. For example, fadeTime 2 at 0.02 s per frame moves 4% of the
            // way to white.
            myText.color = Color.Lerp(myText.color, Color.white, fadeTime * Time.deltaTime);
            if (makeCanvasLookAtCamera == true)
            {
                if (myCanvas != null) { myCanvas.transform.LookAt(cameraToLookAt.transform); }
                // This assignment replaces the rotation set by LookAt, leaving the canvas facing
                // the same direction as the camera.
                if (myCanvas != null) { myCanvas.transform.rotation = Quaternion.LookRotation(this.cameraToLookAt.transform.forward); }
            }
        }
        else
        {
            // Fading out uses 1.5 times the rate, so the label vanishes faster than it appears.
            myText.color = Color.Lerp(myText.color, Color.clear, (fadeTime * Time.deltaTime) * 1.5f);
        }
    }
}
