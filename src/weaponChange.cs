using UnityEngine;

/// <summary>
/// Selects one child as the active weapon by index; child order defines the weapon slots.
/// </summary>
public class weaponChange : MonoBehaviour
{
    private CraftingLogic s_craftingLogic;
    public int selectedWeapon;
    public bool switchBlocked;
    public GameObject rightArm; //attached to camera clip, set explicitly in inspector.



    // Start is called before the first frame update
    void Start()
    {
        SelectWeapon();
        s_craftingLogic = GameObject.Find("MasterLogic").GetComponent<CraftingLogic>();
        
    }

    // Update is called once per frame
    void Update()
    {
        if (s_craftingLogic.updateWeaponChangeScript)
        {
            SelectWeapon();
        }
        // Cleared every frame, so a request from CraftingLogic is served once.
        s_craftingLogic.updateWeaponChangeScript = false; //updateWeaponChageScript is used to notify this script of its intentional disabling in the cabins by the weapons lockers.
        //disabling and enabling via actions is ok, as that is intentional, but if set off unintentionally, changing weapons breaks.

        int previousSelectedWeapon = selectedWeapon;
        // Once any weapon child exists, the bare right arm stays hidden.
        if(transform.childCount >= 1)
            rightArm.SetActive(false); //weapons disable the right arm.


        if (!switchBlocked)
        {
            //mouse scrolling
            if (Input.GetAxis("Mouse ScrollWheel") < 0f) //up
            {
                // Scrolling wraps around: past the last child returns to 0, below 0 goes to the
                // last child.
                if(selectedWeapon >= transform.childCount -1)
                {
                    selectedWeapon = 0;
                }
                else
                    selectedWeapon++;
            }

            if (Input.GetAxis("Mouse ScrollWheel") > 0f) //down
            {
                if (selectedWeapon <= 0)
                {
                    selectedWeapon = transform.childCount- 1;
                }
                else
                    selectedWeapon--;
            }

            if (previousSelectedWeapon != selectedWeapon) //apply the scrolled selection
            {
                SelectWeapon();
            }
            //keyboard
            if (Input.GetKeyDown("1")) //select weapon by key
            {
                selectedWeapon = 0;
                SelectWeapon();
            }
            if (Input.GetKeyDown("2") && transform.childCount >= 2)
            {
                selectedWeapon = 1;
                SelectWeapon();
            }
            if (Input.GetKeyDown("3") && transform.childCount >= 3)
            {
                selectedWeapon = 2;
                SelectWeapon();
            }
            if (Input.GetKeyDown("4") && transform.childCount >= 4)
            {
                selectedWeapon = 3;
                SelectWeapon();
            }
        }

    }

    /// <summary>
    /// Enables only the child whose position matches selectedWeapon and disables the rest.
    /// </summary>
    private void SelectWeapon() //used for changing weapon via keys or scroll
    {
        int i = 0;
        foreach (Transform weapon in transform) //for each child of assign index number
        {
            if (i == selectedWeapon)
                weapon.gameObject.SetActive(true); //switch gameObject based on index matching
            else
                weapon.gameObject.SetActive(false);
            i++;
        }
    }
}
