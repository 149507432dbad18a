/*
 * Sets up the opening day. Start turns scene fog on, sets the LightingManager time of day to 20.5,
 * and fetches object references from MasterReferencer. It then hides props, deer, inventory
 * panels, fires, the radio, wolves and the helicopter, many of which the later day scripts switch
 * back on, and leaves the river barrier active. Update watches the shared PlayerInventory and,
 * once both a flashlight and a canteen are held, shows the magical path with an animated hint. A
 * trigger on this object swaps the fog, snow and audio low-pass cutoff as the player enters or
 * leaves it.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class Day0_Events : MonoBehaviour
{
    PlayerInventory s_PInv;
    MasterReferencer masterRef;
    LightingManager s_lightMan;
    public AudioMixer audioMixer;
    public GameObject outsideFog; 
    public GameObject outsideSnow;
    [Space]
    public GameObject _playerFog;
    public GameObject _playerSnow;
    public GameObject _cabinfireplace;
    public GameObject _rocks; 
    public GameObject _AllDeer;
    public GameObject _RoofSlates;
    public GameObject _AllBridgePlanks;
    public GameObject magicalPath;
    public GameObject _inventoryUIRef;
    public GameObject _bowPanel;
    public GameObject _axePanel;
    public GameObject _spearPanel;
    public GameObject _arrowPanel;
    public GameObject _functionsPanel;
    public GameObject _pathwayMessage; 
    // Start is called before the first frame update
    void Start()
    {
        RenderSettings.fog = true; 
        s_lightMan = GameObject.Find("MasterLogic").GetComponent<LightingManager>();
        s_lightMan.TimeOfDay = 20.5f; 
        masterRef = GameObject.Find("Referencer").GetComponent<MasterReferencer>();
        s_PInv = GameObject.Find("MasterLogic").GetComponent<PlayerInventory>();
        // These lookups overwrite any inspector values. GameObject.Find only returns active
        // objects, so PlayerFog, PlayerSnow, PathInstructions and MagicalPath must be active when
        // Start runs.
        _playerFog = GameObject.Find("PlayerFog");        
        _playerSnow = GameObject.Find("PlayerSnow");
        _pathwayMessage = GameObject.Find("PathInstructions");
        // The object is hidden only after it has been found, because Find could not locate it once
        // inactive. The stored reference lets Update show it later.
        _pathwayMessage.SetActive(false);

        _cabinfireplace = masterRef.cabinfireplace;
        _cabinfireplace.SetActive(false);
        _rocks = masterRef.rocks;
        _rocks.SetActive(false); 
        _AllDeer = masterRef.AllDeer;
        _AllDeer.SetActive(false);
        _RoofSlates = masterRef.RoofSlates;
        _RoofSlates.SetActive(false);
        _AllBridgePlanks = masterRef.AllBridgePlanks;
        _AllBridgePlanks.SetActive(false);
        magicalPath = GameObject.Find("MagicalPath");
        magicalPath.SetActive(false);


        _bowPanel = masterRef.bowPanel;
        _bowPanel.SetActive(false);
        _axePanel = masterRef.axePanel;
        _axePanel.SetActive(false); 
        _spearPanel = masterRef.spearPanel;
        _spearPanel.SetActive(false);
        _arrowPanel = masterRef.arrowPanel;
        _arrowPanel.SetActive(false);
        _functionsPanel = masterRef.functionsPanel;
        _functionsPanel.SetActive(false);
        _inventoryUIRef = masterRef.inventoryUIRef;
        _inventoryUIRef.SetActive(false);

        masterRef.twigGroup.SetActive(false);
        masterRef.fireplaceTrigger.SetActive(false);
        masterRef.tableKirrianBuildText.SetActive(false);
        masterRef.tableKirrianBuildTrigger.SetActive(false);
        masterRef.firePlaceUI.SetActive(false);
        masterRef.campfireOutisde.SetActive(false);
        masterRef.campfireOutisdeOff.SetActive(false);
        masterRef.radio.SetActive(false);
        masterRef.AllBridgePlanks.SetActive(false);
        masterRef.bridgeUI.SetActive(false);
        // The river barrier is the one object this setup switches on rather than off.
        masterRef.riverBarrier.SetActive(true);
        masterRef.wolfies.SetActive(false);
        masterRef.wolfiesDay3.SetActive(false);
        masterRef.loneWolf.SetActive(false);
        masterRef.finishHeli.SetActive(false);
        masterRef.heliWinTrigger.SetActive(false); 
        masterRef.heliWinFade.SetActive(false); 
    }

    // Update is called once per frame
    void Update()
    {
        // Checking magicalPath.activeSelf makes this run only once: after the path is shown the
        // condition is false, so the animation is not restarted every frame.
        if (s_PInv.flashlight >= 1 && s_PInv.canteen >= 1 && !magicalPath.activeSelf)
        {
            _pathwayMessage.SetActive(true);
            _pathwayMessage.GetComponent<Animator>().Play("Path");
            magicalPath.SetActive(true); 
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // ChangeLowpass also switches the player fog and snow and the scene fog on and hides
            // the outside effects. The next five lines must follow it to set the entered state;
            // running them in the other order would undo them.
            ChangeLowpass("LowpassSimpleCutoffFreq", 2891);
            _playerFog.SetActive(false);
            _playerSnow.SetActive(false);
            RenderSettings.fog = false;
            outsideSnow.SetActive(true);
            outsideFog.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // On exit, ChangeLowpass alone is enough. It raises the cutoff to 22000, turns the
            // player fog, player snow and scene fog back on, and hides the outside effects.
            ChangeLowpass("LowpassSimpleCutoffFreq", 22000);
        }
    }

    /// <summary>
    /// Sets the named exposed mixer parameter, then applies the same fog and snow state whatever
    /// amount is passed. OnTriggerEnter relies on this by overriding that state afterwards.
    /// </summary>
    void ChangeLowpass (string name, float amount)
    {
        audioMixer.SetFloat(name, amount);
        _playerFog.SetActive(true);
        _playerSnow.SetActive(true);
        RenderSettings.fog = true;
        outsideSnow.SetActive(false);
        outsideFog.SetActive(false);
 
    }
    private void OnDisable()
    {
    }
}
