/*
 * Makes a collectable resource. It shows a floating label near the player much like FadeUI, always
 * turning the canvas to match the camera. When a collider tagged PlayerPickUp enters its trigger,
 * it adds amount units of itemID to PlayerInventory and destroys itself. The Text and Canvas are
 * always taken from its children, so both must exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class MaterialPickup : MonoBehaviour
{
    private PlayerInventory s_playerInventory;
    private Transform playerRef;

    public int itemID;
    public int amount;

    public string myString;
    private Text myText;
    private Canvas myCanvas;
    public float fadeTime;
    public bool displayInfo;

    private Camera cameraToLookAt;
    // Start is called before the first frame update
    void Start()
    {
        s_playerInventory = GameObject.Find("MasterLogic").GetComponent<PlayerInventory>();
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
            // The label text is rewritten from myString on every frame the player is close, so
            // later changes to myString show up.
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

    /// <summary>
    /// Only colliders tagged PlayerPickUp collect the item; anything else that enters is ignored.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("PlayerPickUp"))
        {
            s_playerInventory.PickUp(itemID, amount);
            // Removing the item after PickUp keeps it from being collected again on a later frame.
            Destroy(gameObject);
        }
    }

    
}
