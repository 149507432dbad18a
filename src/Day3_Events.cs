/*
 * Starts the third day by showing the day-three wolves. It then shows the bridge UI as soon as the
 * BuildingLogic on the bridge trigger reports buildBridge.
 */
using UnityEngine;
using UnityEngine.UI;

public class Day3_Events : MonoBehaviour
{
    private MasterReferencer s_masterRef;
    private PlayerInventory s_pInv;
    private BuildingLogic s_buildLogic;
    // Start is called before the first frame update
    void Start()
    {
        s_masterRef = GameObject.Find("Referencer").GetComponent<MasterReferencer>();
        s_pInv = GameObject.Find("MasterLogic").GetComponent<PlayerInventory>();
        s_buildLogic = s_masterRef.bridgeTrigger.GetComponent<BuildingLogic>();
        s_masterRef.wolfiesDay3.SetActive(true); 
    }

    // Update is called once per frame
    void Update()
    {
        // The activeSelf check means SetActive is called once, not on every frame.
        if (s_buildLogic.buildBridge && !s_masterRef.bridgeUI.activeSelf)
        {
            s_masterRef.bridgeUI.SetActive(true);
        }

            
        

    }
}
