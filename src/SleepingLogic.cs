/*
 * Lets the player sleep through to the next day while inside this object's trigger. Sleeping only
 * works when the lighting manager's clock is between 19.5 and 23.99. Pressing F starts a fade and
 * a 5.5-second countdown; when it ends, Update increments the day tracker's day, flags a scene
 * change and resets the clock to 7. Each frame it also shows either the right-time or the
 * too-early prompt. The references gathered in Start must resolve before Update runs.
 */
using UnityEngine;

public class SleepingLogic : MonoBehaviour
{
    private LightingManager s_lightMan;
    private DayTrackerLogic dayTrack;
    private PlayerStats s_playerStats;
    private BuildingLogic s_buildLogic;
    private MasterReferencer s_masterRef;

    public bool playerInRange;
    public bool timeToChange;
    public GameObject dayFadeOut;
    /// <summary>
    /// Starts at 7 and counts down each frame while non-negative, but it only matters once
    /// timeToChange is set, because the F press resets it to 5.5.
    /// </summary>
    public float timer = 7f;
    public GameObject SleepTooEarly;
    public GameObject SleepRightTime;

    void Start()
    {
        s_lightMan = GameObject.Find("MasterLogic").GetComponent<LightingManager>();
        dayTrack = GameObject.Find("DayTrackerLogic").GetComponent<DayTrackerLogic>();
        dayFadeOut.SetActive(false);
        s_masterRef = GameObject.Find("Referencer").GetComponent<MasterReferencer>();
        s_buildLogic = s_masterRef.tableKirrianBuildTrigger.GetComponent<BuildingLogic>();
        s_playerStats = GameObject.Find("MasterLogic").GetComponent<PlayerStats>();
    }

    // Update is called once per frame
    void Update()
    {
        if (timer >= 0) //adjust the timer
        {
            timer -= 1 * Time.deltaTime;
        }

        // Runs once per sleep because timeToChange is cleared inside; for example, pressing F at
        // 21.0 reaches this block about 5.5 seconds later.
        if (timer <= 0 && timeToChange == true)
        {
            dayTrack.currentDay++;
            dayTrack.changeScene = true;
            dayFadeOut.SetActive(false);
            timeToChange = false;
            s_lightMan.TimeOfDay = 7;
        }

        if (s_lightMan.TimeOfDay >= 19 && s_lightMan.TimeOfDay <= 23.99f)
        {
            if (!SleepRightTime.activeSelf)
            {
                SleepRightTime.SetActive(true);
            }
            if (SleepTooEarly.activeSelf)
            {
                SleepTooEarly.SetActive(false);
            }
        }
        else
        {
            if (!SleepTooEarly.activeSelf)
            {
                SleepTooEarly.SetActive(true);
            }
            if (SleepRightTime.activeSelf)
            {
                SleepRightTime.SetActive(false);
            }
        }

        // Sleeping only counts from 19.5, not 19 as the prompt uses.
        if (playerInRange && Input.GetKeyDown(KeyCode.F) && s_lightMan.TimeOfDay >= 19.5 && s_lightMan.TimeOfDay <= 23.99f) //press F to pop to the next day;
        {
            timeToChange = true;
            dayFadeOut.SetActive(true);
            // Clearing the flag blocks a second F press until the player re-enters the trigger.
            playerInRange = false;
            timer = 5.5f;
            // reset player health if the player has built the roof
            if (s_buildLogic.roofBuilt)
            {
                s_playerStats.health = 100;
                s_playerStats.UpdateHealth();
            }
            if(RenderSettings.fog == true){
                RenderSettings.fog = false;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            playerInRange = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // Any collider leaving clears the flag, not only the player.
        playerInRange = false;
    }
}
