using UnityEngine;

/// <summary>
/// Crafting actions that spend resources and spawn held weapons under the weapon list.
/// </summary>
public class CraftingLogic : MonoBehaviour
{
    private PlayerInventory s_PInv;

    [HideInInspector]
    public Transform playerRef;
    [HideInInspector]
    public Transform weaponListRef;

    //When something changes with the weapons, the script will check this and update the weaponchange script accordingly
    public bool updateWeaponChangeScript;

    //All Possible Weapons and Crafted Status
    public GameObject bow;
    public bool bowCrafted;

    public GameObject axe;
    public bool axeCrafted;

    public GameObject spear;

    //Other crafts
    public GameObject pickaxe;
    public bool pickaxeCrafted;

    public GameObject rifle;
    public bool rifleAttained;

    private void Start()
    {
        s_PInv = GameObject.Find("MasterLogic").GetComponent<PlayerInventory>();
        playerRef = GameObject.Find("Player").GetComponent<Transform>();
        weaponListRef = GameObject.Find("WeaponList").GetComponent<Transform>();
        s_PInv.UpdateList();
    }

    public void CraftBow()
    {
        // Only one bow can exist; 7 wood is needed.
        if(s_PInv.woodAmount >= 7 && !bowCrafted)
        {
            //Remove resources
            s_PInv.woodAmount = s_PInv.woodAmount - 7;
            s_PInv.UpdateList();
            //Spawn Weapon
            GameObject bowObj = Instantiate(bow, playerRef.position, Quaternion.identity);
            // Parented to the weapon list so the weapon change script can find and switch to it.
            bowObj.transform.SetParent(weaponListRef);
            bowObj.transform.localPosition = new Vector3(0, -1.112f, 0.06005859f);
            bowObj.transform.localRotation = Quaternion.Euler(0, 0, 0);
            bowCrafted = true;
            updateWeaponChangeScript = true; //by setting this to true, the weaponChange script will update the weapons list

        }
    }

    /// <summary>
    /// Arrows have no limit; each costs 2 wood and 1 stone.
    /// </summary>
    public void CraftArrow()
    {
        if (s_PInv.woodAmount >= 2 && s_PInv.stoneAmount >= 1)
        {
            //Remove Resources
            s_PInv.woodAmount = s_PInv.woodAmount - 2;
            s_PInv.stoneAmount = s_PInv.stoneAmount - 1;
            //Give Arrow
            s_PInv.arrowAmount++;
            s_PInv.UpdateList();
            updateWeaponChangeScript = true; //by setting this to true, the weaponChange script will update the weapons list

        }
    }

    public void CraftAxe()
    {
        if (s_PInv.stoneAmount >= 4 && s_PInv.woodAmount >= 5 && !axeCrafted)
        {
            //Remove Resources
            s_PInv.woodAmount = s_PInv.woodAmount - 5;
            s_PInv.stoneAmount = s_PInv.stoneAmount - 4; //Needs more stone
            s_PInv.UpdateList();
            //Spawn Weapon
            GameObject axeObj = Instantiate(axe, playerRef.position, Quaternion.identity);
            axeObj.transform.SetParent(weaponListRef);
            axeObj.transform.localPosition = new Vector3(0, -1.112f, 0.06f);
            axeObj.transform.localRotation = Quaternion.Euler(0, 0, 0);
            axeCrafted = true;
            updateWeaponChangeScript = true; //by setting this to true, the weaponChange script will update the weapons list
        }
    }

    public void CraftSpear()
    {
        // Extra spears only raise the count while it is 1 or 2, so the count stops at 3.
        if (s_PInv.stoneAmount >= 2 && s_PInv.woodAmount >= 5 && s_PInv.spearCount > 0 && s_PInv.spearCount < 3)
        {
            //Remove Resources
            s_PInv.woodAmount = s_PInv.woodAmount - 5;
            s_PInv.stoneAmount = s_PInv.stoneAmount - 2; //Needs more stone
            s_PInv.UpdateList();

            s_PInv.spearCount++;
            updateWeaponChangeScript = true; //by setting this to true, the weaponChange script will update the weapons list
        }

        // Runs after the first branch, so a count of 0 spawns the spear object and becomes 1; the
        // first branch cannot fire after it in the same call.
        if (s_PInv.stoneAmount >= 2 && s_PInv.woodAmount >= 5 && s_PInv.spearCount == 0)
        {
            //Remove Resources
            s_PInv.woodAmount = s_PInv.woodAmount - 5;
            s_PInv.stoneAmount = s_PInv.stoneAmount - 2; //Needs more stone
            s_PInv.UpdateList();

            s_PInv.spearCount++;
            //Spawn Weapon
            GameObject spearObj = Instantiate(spear, playerRef.position, Quaternion.identity);
            spearObj.transform.SetParent(weaponListRef);
            spearObj.transform.localPosition = new Vector3(-0.004394531f, -1.185989f, 0.068115234f);
            spearObj.transform.localRotation = Quaternion.Euler(0, 2.257f, 0);
            updateWeaponChangeScript = true; //by setting this to true, the weaponChange script will update the weapons list
        }

    }

    /// <summary>
    /// Pickaxe and rifle cost nothing and are given once each.
    /// </summary>
    public void CraftPickaxe()
    {
        if (!pickaxeCrafted)
        {
            //Spawn Weapon
            GameObject pickaxeObj = Instantiate(pickaxe, playerRef.position, Quaternion.identity);
            pickaxeObj.transform.SetParent(weaponListRef);
            pickaxeObj.transform.localPosition = new Vector3(0, -1.112f, 0.06f);
            pickaxeObj.transform.localRotation = Quaternion.Euler(0, 0, 0);
            pickaxeCrafted = true; //make sure we don't stack pickaxes
            updateWeaponChangeScript = true; //by setting this to true, the weaponChange script will update the weapons list

        }
    }

    public void SummonRifle()
    {
        if (!rifleAttained)
        {
            //Spawn Weapon
            GameObject rifleObj = Instantiate(rifle, playerRef.position, Quaternion.identity);
            rifleObj.transform.SetParent(weaponListRef);
            rifleObj.transform.localPosition = new Vector3(-.0044f, -1.186f, .068f);
            rifleObj.transform.localRotation = Quaternion.Euler(0, 2.257f, 0);
            rifleAttained = true; //make sure we don't stack rifles
            updateWeaponChangeScript = true; //by setting this to true, the weaponChange script will update the weapons list
        }
    }
}
