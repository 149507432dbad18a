/*
 * Lets the player spend wood at a trigger zone to build a roof or a bridge, chosen by the
 * buildRoof and buildBridge flags. The target objects, prompts and barrier come from a shared
 * MasterReferencer found in Start. Each build clears its flag, so it happens only once.
 */
using UnityEngine;

public class BuildingLogic : MonoBehaviour
{
    //references
    private PlayerInventory s_pINV;
    private MasterReferencer s_masterRef;
    

    //flags
    public bool buildRoof;
    public bool buildBridge;

    //prefab references
    public GameObject roofObj;
    public GameObject bridgeObj;
    public AudioSource buildingSounds;

    
    private bool playerInRange;

    public bool roofBuilt;

    // Start is called before the first frame update
    void Start()
    {
        s_pINV = GameObject.Find("MasterLogic").GetComponent<PlayerInventory>();
        s_masterRef = GameObject.Find("Referencer").GetComponent<MasterReferencer>();
        buildingSounds = GameObject.Find("BuildingSounds").GetComponent<AudioSource>();
        // These lookups replace whatever was assigned to roofObj and bridgeObj in the Inspector.
        roofObj = s_masterRef.RoofSlates.gameObject;
        bridgeObj = s_masterRef.AllBridgePlanks.gameObject;

        // With both flags set, one F press with 50 wood builds both: the roof leaves 30, which
        // still meets the bridge cost.
        if (buildRoof && buildBridge)
        {
            Debug.LogWarning("You have both buildRoof and buildBridge set to true on this gameobject: " + transform.name);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (playerInRange)
        {
            if(buildRoof && Input.GetKeyDown(KeyCode.F) && s_pINV.woodAmount >= 20)
            {
                s_pINV.woodAmount -= 20;
                roofObj.SetActive(true);
                s_pINV.UpdateList();
                s_masterRef.tableKirrianBuildText.SetActive(false);
                s_masterRef.tableKirrianBuildTrigger.SetActive(false);
                buildingSounds.Play();
                roofBuilt = true;
                // Clearing the flag keeps a later F press from charging wood again.
                buildRoof = false;
            }
            if(buildBridge && Input.GetKeyDown(KeyCode.F) && s_pINV.woodAmount >= 30)
            {
                s_pINV.woodAmount -= 30;
                bridgeObj.SetActive(true);
                // Deactivates riverBarrier at the same moment the bridge planks appear.
                s_masterRef.riverBarrier.SetActive(false);
                s_pINV.UpdateList();
                buildingSounds.Play();
                buildBridge = false;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            playerInRange = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            playerInRange = false;
        }
    }
}
