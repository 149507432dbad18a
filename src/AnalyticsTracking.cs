/*
 * Adds up real playing time every frame and, when the application quits, sends it once as a custom
 * analytics event, rounded to whole seconds, and logs it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class AnalyticsTracking : MonoBehaviour
{
    float timeSpentPlaying; //time survived

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Unscaled time ignores Time.timeScale, so paused time still counts; 90.6 seconds is
        // reported as 91.
        timeSpentPlaying += 1f * Time.unscaledDeltaTime;
    }

    void OnApplicationQuit()
    {
        string eventName = "PlayerStats";
        var eventData = new Dictionary<string, object>
        {
            {"TimeSpentPlaying", Mathf.RoundToInt(timeSpentPlaying)} //rounded to remove decimals. 
        };
        Analytics.CustomEvent(eventName, eventData);
        Debug.Log("TimeSpentPlaying " + Mathf.RoundToInt(timeSpentPlaying));

        Debug.Log("Stats successfully recorded");
    }
}
