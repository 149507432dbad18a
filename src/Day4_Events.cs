/*
 * Ends the game. Start shows the helicopter and its trigger. When the player presses F inside the
 * WinningTrigger zone, a fade is shown and FinishScreen loads two seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement; 

public class Day4_Events : MonoBehaviour
{
    private MasterReferencer s_masterRef;
    private WinningTrigger s_winTrig; 
    public bool playerHasWon;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        s_masterRef = GameObject.Find("Referencer").GetComponent<MasterReferencer>();
        s_winTrig = s_masterRef.triggerZoneForWinningThisGame.GetComponent<WinningTrigger>();
        s_masterRef.heliWinTrigger.SetActive(true);
        s_masterRef.finishHeli.SetActive(true); 
    }

    // Update is called once per frame
    void Update()
    {
        // playerHasWon stops a second F press from restarting the countdown.
        if (s_winTrig.playerInRange && !playerHasWon && Input.GetKeyDown(KeyCode.F))
        {
            playerHasWon = true;
            timer = 2.0f;
            s_masterRef.heliWinFade.SetActive(true); 
        }


        // The timer stays at zero until the winning press, so no scene loads before it.
        if (timer > 0)
        {
            timer -= 1 * Time.deltaTime;

            if (timer <= 0) 
            {
                SceneManager.LoadScene("FinishScreen");
            }
        }

        
    }
}
