/*
 * Drives the day-by-day progression. When another script sets currentDay and raises changeScene,
 * Update loads that day's scene additively, unloads the previous day's scene, rewrites the fade,
 * survival and death captions and the objective lines, and shows the dayFadeIn overlay. A shared
 * countdown then hides that overlay about seven seconds later. changeScene works as a one-shot
 * request: each day branch clears it, so the load happens once per request and no later branch can
 * run in the same frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DayTrackerLogic : MonoBehaviour
{
    /// <summary>
    /// Set true from outside to request the switch to currentDay; each day branch below clears it
    /// once the request is handled.
    /// </summary>
    public bool changeScene;
    public int currentDay;
    public Text dayFadeInText;
    public Text dayFadeOutText;
    public Text dailyObjectives1;
    public Text dailyObjectives2;
    public Text dailyObjectives3;
    public Text deathFadeText;
    public GameObject dayFadeIn;
    public GameObject instructionsDay1;
    public GameObject inventoryInstructionsDay1;
    /// <summary>
    /// Seconds left before the day overlay is hidden. Every day branch resets it to 7.
    /// </summary>
    public float timer = 7;
    public bool timeToDeActivate;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Counting stops once the value drops below zero, so it settles just under zero instead of
        // running down forever.
        if(timer >= 0)
        {
            timer -= 1 * Time.deltaTime;
        }

        // timeToDeActivate makes the hide happen once per day change; without it dayFadeIn would
        // be switched off again on every frame after the countdown ends.
        if(timer <= 0 && timeToDeActivate == true)
        {
            dayFadeIn.SetActive(false);
            timeToDeActivate = false;
        }

        if (currentDay == 0 && changeScene == true)
        {
            // Additive mode keeps the scenes already loaded, including the one holding this
            // component. Day zero unloads nothing.
            SceneManager.LoadScene("Day0", LoadSceneMode.Additive);
            timer = 7;
            timeToDeActivate =true;
            dayFadeInText.text = "Day Zero\n5PM";
            dayFadeOutText.text = "Day Zero\nSURVIVED";
            deathFadeText.text = "You Died On\n Day Zero";
            // Only the third objective line is blanked here; the first two keep whatever text they
            // already hold.
            dailyObjectives3.text = " ";
            dayFadeIn.SetActive(true);
            changeScene = false;
        }

        if (currentDay == 1 && changeScene == true)
        {

            // Each later day unloads the scene of the day before it by name. This pairing assumes
            // currentDay rises by one per request; raising it from 0 to 2 would name Day1, which
            // no branch loaded.
            SceneManager.UnloadSceneAsync("Day0");
            SceneManager.LoadScene("Day1", LoadSceneMode.Additive);
            timer = 7;
            timeToDeActivate = true;
            // The day-one instruction panels are switched on only here, and no branch in this
            // class switches them off.
            instructionsDay1.SetActive(true);
            inventoryInstructionsDay1.SetActive(true);
            dayFadeInText.text = "Day One\n7.30AM";
            dayFadeOutText.text = "Day One\nSURVIVED";
            deathFadeText.text = "You Died On\n Day One";
            dayFadeIn.SetActive(true);
            changeScene = false;
            dailyObjectives1.text = "I cant take another night of this Cold I need to repair the roof of the cabin, I just need some wood...";
            dailyObjectives2.text = "Maybe I can craft Myself some tools from these twigs and rocks on the ground (V to activate survival sense)";
            dailyObjectives3.text = "Im getting really hungry and thirsty maybe I can find some berries for now or hunt some animals...";
        }

        if (currentDay == 2 && changeScene == true)
        {

            SceneManager.UnloadSceneAsync("Day1");
            SceneManager.LoadScene("Day2", LoadSceneMode.Additive);
            timer = 7;
            timeToDeActivate = true;
            dayFadeInText.text = "Day Two\n7.30AM";
            dayFadeOutText.text = "Day Two\nSURVIVED";
            deathFadeText.text = "You Died On\nDay Two";
            dayFadeIn.SetActive(true);
            changeScene = false;
            dailyObjectives1.text = "I Just Remembered I Had A Radio In The Helicopter Maybe It Still Works and Can Be My Ticket Out Of Here!";
            dailyObjectives2.text = " ";
            dailyObjectives3.text = " ";
        }
        if (currentDay == 3 && changeScene == true)
        {

            SceneManager.UnloadSceneAsync("Day2");
            SceneManager.LoadScene("Day3", LoadSceneMode.Additive);
            timer = 7;
            timeToDeActivate = true;
            dayFadeInText.text = "Day Three\n7.30AM";
            dayFadeOutText.text = "Day Three\nSURVIVED";
            deathFadeText.text = "You Died On\nDay Three";
            dayFadeIn.SetActive(true);
            changeScene = false;
            dailyObjectives1.text = "There is a old broken bridge by the river, I need to repair that so my rescuers can land safely";
            dailyObjectives2.text = " ";
            dailyObjectives3.text = " ";
        }
        if (currentDay == 4 && changeScene == true)
        {

            SceneManager.UnloadSceneAsync("Day3");
            SceneManager.LoadScene("Day4", LoadSceneMode.Additive);
            timer = 7;
            timeToDeActivate = true;
            dayFadeInText.text = "Day Four\n7.30AM";
            dayFadeOutText.text = "Day Four\nSURVIVED";
            deathFadeText.text = "You Died On\nDay Four";
            dailyObjectives1.text = "I SEE MY RESCUERS HELICOPTER I NEED TO GET ACROSS THE RIVER ASAP!!!";
            dailyObjectives2.text = " ";
            dailyObjectives3.text = " ";
            dayFadeIn.SetActive(true);
            changeScene = false;
        }
    }
}
