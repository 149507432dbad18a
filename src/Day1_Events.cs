/*
 * Starts the first day by switching on, through MasterReferencer, the deer, rocks, berry bushes,
 * crafting panels, build table, twigs, fireplace trigger and the unlit outdoor campfire. It also
 * turns off the fog and snow that follow the player.
 */
using UnityEngine;

public class Day1_Events : MonoBehaviour
{
    private MasterReferencer s_masterRef;
    public int currentObjective; 
    private bool changeObjectives; 

    // Start is called before the first frame update
    void Start()
    {
        // The Referencer object must be active in the scene, because GameObject.Find does not
        // return inactive objects.
        s_masterRef = GameObject.Find("Referencer").GetComponent<MasterReferencer>();
        s_masterRef.AllDeer.SetActive(true);
        s_masterRef.rocks.SetActive(true);
        s_masterRef.firePlaceUI.SetActive(true);
        s_masterRef.bowPanel.SetActive(true);
        s_masterRef.axePanel.SetActive(true);
        s_masterRef.spearPanel.SetActive(true);
        s_masterRef.arrowPanel.SetActive(true);
        s_masterRef.functionsPanel.SetActive(true);
        s_masterRef.tableKirrianBuildText.SetActive(true);
        s_masterRef.tableKirrianBuildTrigger.SetActive(true);
        s_masterRef.twigGroup.SetActive(true); 
        s_masterRef.fireplaceTrigger.SetActive(true); 
        s_masterRef.campfireOutisdeOff.SetActive(true);
        s_masterRef.playerFog.SetActive(false);
        s_masterRef.playerSnow.SetActive(false);
        s_masterRef.berryBushes.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
