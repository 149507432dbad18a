/*
 * Holds the player's item counts, adds to them through PickUp by numeric item id and mirrors the
 * stackable counts into UI text. Each frame it hands rifle and pickaxe ownership to the crafting
 * component until that component's flag reads true. It also plays the radio effect once per radio
 * pickup. Eating and drinking spend one item, raise stats on the shared stats component and
 * refresh its displays.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerInventory : MonoBehaviour
{
    private PlayerStats s_pStats;
    private CraftingLogic s_craftLog;

    public int woodAmount;
    public Text woodCounter;

    public int stoneAmount;
    public Text stoneCounter;

    public int arrowAmount;
    public Text arrowCounter;

    public int rawMeatAmount;
    public Text rawMeatCounter;

    public int cookedMeatAmount;
    public Text cookedMeatCounter;
    [Tooltip("REMEMBER TO CHANGE UI TEXT AS WELL")]
    public float hungerRestoreAmount;

    public int spearCount;

    public int flashlight;

    public int canteen;
    public int waterAmount;
    public float thirstRestoreAmount;
    public Text waterCounter;

    public int rifle;
    public int rifleAmmoAmount;
    public int rifleClip;

    public int pickaxe;

    public int radio;

    public bool radiobool;

    public GameObject radioAnim;
    public AudioSource radioSound;

    private void Start()
    {
        s_pStats = GameObject.Find("MasterLogic").GetComponent<PlayerStats>();
        s_craftLog = GameObject.Find("MasterLogic").GetComponent<CraftingLogic>();
        radioSound = GameObject.Find("RadioSound").GetComponent<AudioSource>();
    }

    private void Update()
    {
        // This is polled every frame, so SummonRifle keeps being called until the crafting
        // component sets rifleAttained; the pickaxe check below works the same way.
        if (rifle > 0 && s_craftLog.rifleAttained == false)
        {
            s_craftLog.SummonRifle();
        }

        if (pickaxe > 0 && s_craftLog.pickaxeCrafted == false)
        {
            s_craftLog.CraftPickaxe();
        }

        // radiobool is set by PickUp id 8 and cleared here, so the animation and sound start once
        // per pickup rather than every frame.
        if (radio > 0 && radiobool == true)
        {
            radioAnim.SetActive(true);
            radioSound.Play();
            radiobool = false;
        }
    }

    public void PickUp(int itemID, int amount)
    {
        // Ids map as 0 wood, 1 stone, 2 raw meat, 3 flashlight, 4 canteen, 5 rifle, 6 rifle ammo,
        // 7 pickaxe and 8 radio. Any other id changes nothing, but the UI is still refreshed. A
        // negative amount subtracts.
        if (itemID == 0)
        {
            woodAmount += amount;
        }
        if (itemID == 1)
        {
            stoneAmount += amount;
        }
        if (itemID == 2)
        {
            rawMeatAmount += amount;
        }
        if (itemID == 3)
        {
            flashlight += amount;
        }
        if (itemID == 4)
        {
            canteen += amount;
        }
        if (itemID == 5)
        {
            rifle += amount;
        }
        if (itemID == 6)
        {
            rifleAmmoAmount += amount;
        }
        if (itemID == 7)
        {
            pickaxe += amount;
        }
        if (itemID == 8)
        {
            radio += amount;
            radiobool = true;
        }
        UpdateList();
    }

    public void UpdateList()
    {
        woodCounter.text = woodAmount.ToString();
        stoneCounter.text = stoneAmount.ToString();
        arrowCounter.text = arrowAmount.ToString();
        rawMeatCounter.text = rawMeatAmount.ToString();
        cookedMeatCounter.text = cookedMeatAmount.ToString();
        waterCounter.text = waterAmount.ToString();
    }

    public void ConsumeFood()
    {
        if (cookedMeatAmount > 0)
        {
            cookedMeatAmount -= 1;
            s_pStats.hunger += hungerRestoreAmount;
            // Health can go past its maximum here. The stats update calls that follow clamp it,
            // and UpdateHealth then hides the low-health indicator if health is back at 20 or
            // more.
            s_pStats.health += 20;
            UpdateList();
            s_pStats.UpdateStats();
            s_pStats.UpdateStatsInv();
            s_pStats.UpdateHealth();
        }
    }

    public void ConsumeWater()
    {
        if (waterAmount > 0)
        {
            waterAmount -= 1;
            s_pStats.thirst += thirstRestoreAmount;
            UpdateList();
            s_pStats.UpdateStats();
            s_pStats.UpdateStatsInv();
        }
    }
}
