/*
 * Acts as a central lookup for scene objects, which other scripts reach through the object named
 * Referencer. In Awake it fills most fields by searching the loaded scenes for objects with fixed
 * names, so those objects must be active and named exactly when it wakes. Any field that is not
 * found becomes null, replacing whatever was set in the inspector. The fog, snow, berry bush and
 * rifle fields are not searched and keep their inspector assignments.
 */
using UnityEngine;

public class MasterReferencer : MonoBehaviour
{
    public GameObject playerFog;
    public GameObject playerSnow;

    public GameObject cabinfireplace;
    public GameObject rocks;
    public GameObject AllDeer;
    public GameObject RoofSlates;
    public GameObject AllBridgePlanks;

    public GameObject inventoryUIRef;
    public GameObject bowPanel;
    public GameObject axePanel;
    public GameObject spearPanel;
    public GameObject arrowPanel;
    public GameObject functionsPanel;

    public GameObject firePlaceUI;
    public GameObject tableKirrianBuildText;
    public GameObject tableKirrianBuildTrigger;
    public GameObject twigGroup;
    public GameObject fireplaceTrigger;
    public GameObject campfireOutisde;
    public GameObject campfireOutisdeOff;

    public GameObject radio;

    public GameObject bridgeTrigger;
    public GameObject bridgeUI;
    public GameObject riverBarrier;

    public GameObject loneWolf;
    public GameObject wolfies;

    public GameObject wolfiesDay3;

    public GameObject finishHeli;
    public GameObject heliWinTrigger;
    public GameObject triggerZoneForWinningThisGame;
    public GameObject heliWinFade;

    public GameObject berryBushes;

    public GameObject rifleUI;
    public GameObject rifleClipcount;
    public GameObject rifleMaxAmmo;

    /// <summary>
    /// Awake runs before the Start of the scene's scripts, which is why scripts such as
    /// FireplaceSwitch can read firePlaceUI from their own Start.
    /// </summary>
    private void Awake()
    {
        cabinfireplace = GameObject.Find("CabinFireplace");
        rocks = GameObject.Find("Rocks");
        AllDeer = GameObject.Find("AllDeer");
        RoofSlates = GameObject.Find("RoofSlates");
        AllBridgePlanks = GameObject.Find("AllBridgePlanks");

        bowPanel = GameObject.Find("BowPanel");
        axePanel = GameObject.Find("AxePanel");
        spearPanel = GameObject.Find("SpearPanel");
        arrowPanel = GameObject.Find("ArrowPanel");
        functionsPanel = GameObject.Find("Functions");
        inventoryUIRef = GameObject.Find("InventoryUI");

        firePlaceUI = GameObject.Find("FirePlaceUI");
        // The lookups go by the strings passed to Find, not by the field names, so a renamed scene
        // object must be renamed here too.
        tableKirrianBuildText = GameObject.Find("TableJalvozoBuildText");
        tableKirrianBuildTrigger = GameObject.Find("TableJalvozoBuildTrigger");
        twigGroup = GameObject.Find("TwigGroup");
        fireplaceTrigger = GameObject.Find("FireplaceTrigger");
        campfireOutisde = GameObject.Find("CampfireOutside");
        campfireOutisdeOff = GameObject.Find("CampfireOutsideOff");

        radio = GameObject.Find("Radio");

        bridgeTrigger = GameObject.Find("BridgeTrigger");
        bridgeUI = GameObject.Find("BridgeUI");
        riverBarrier = GameObject.Find("RiverBarrier");

        loneWolf = GameObject.Find("LoneWolf");
        wolfies = GameObject.Find("Wolfies");

        wolfiesDay3 = GameObject.Find("WolfiesDay3");

        finishHeli = GameObject.Find("FinishHeli");

        heliWinTrigger = GameObject.Find("HeliWinTrigger");
        triggerZoneForWinningThisGame = GameObject.Find("TriggerZoneForWinningThisGame");
        heliWinFade = GameObject.Find("HeliWinFade");

        // berryBushes comes only from the inspector and must be set there, because this line uses
        // it directly. It hides the bushes at the start.
        berryBushes.SetActive(false);
    }
}
