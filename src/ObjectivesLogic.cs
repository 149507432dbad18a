/*
 * Tracks the first objective each frame. Once the inventory holds more than 20 wood and more than
 * 20 stone, it marks objective1 complete and reveals the second objective's text. The other
 * objective flags, texts, images and counters are exposed to the inspector and to other scripts,
 * but nothing here sets them.
 */
using UnityEngine;

public class ObjectivesLogic : MonoBehaviour
{
    private PlayerInventory s_PInv;
    private CraftingLogic s_CraftLogic;

    public bool objective1;
    public bool objective2;
    public bool objective3;
    public bool objective4;
    public bool objective5;
    public bool objective6;
    [Space]
    public GameObject objective1Text;
    public GameObject objective1Image;
    [Space]
    public GameObject objective2Text;
    public GameObject objective2Image;
    [Space]
    public GameObject objective3Text;
    public GameObject objective3Image;
    public int treeChoppedDownCount;
    [Space]
    public GameObject objective4Text;
    public GameObject objective4Image;
    [Space]
    public GameObject objective5Text;
    public GameObject objective5Image;
    public int deerKillCount;
    [Space]
    public GameObject objective6Text;
    public GameObject objective6Image;
    // Start is called before the first frame update
    void Start()
    {
        s_PInv = GameObject.Find("MasterLogic").GetComponent<PlayerInventory>();
        s_CraftLogic = GameObject.Find("MasterLogic").GetComponent<CraftingLogic>();
    }

    // Update is called once per frame
    void Update()
    {
        // The check stops once objective1 is set, so objective2Text is activated only once.
        if(objective1 == false)
        {
            CheckObjective1();
        }
        
    }

    void CheckObjective1()
    {
        // The comparisons are strict: 20 of each is not enough, while 21 wood and 21 stone is.
        if(s_PInv.woodAmount > 20 && s_PInv.stoneAmount > 20)
        {
            objective1 = true;
            objective2Text.SetActive(true);
        }
    }

}
