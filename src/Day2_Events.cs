using UnityEngine;

public class Day2_Events : MonoBehaviour
{
    private MasterReferencer s_masterRef;
    private PlayerInventory s_pInv;


    // Start is called before the first frame update
    void Start()
    {
        s_masterRef = GameObject.Find("Referencer").GetComponent<MasterReferencer>();
        s_pInv = GameObject.Find("MasterLogic").GetComponent<PlayerInventory>();
        s_masterRef.radio.SetActive(true);
        s_masterRef.loneWolf.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // Wolves appear once the radio is picked up. The activeSelf check stops this from
        // repeating every frame.
        if(s_pInv.radio >= 1 && !s_masterRef.wolfies.activeSelf)
        {
            s_masterRef.wolfies.SetActive(true);
        }
    }
}
