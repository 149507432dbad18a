/*
 * Manages the pause menu and the crafting menu together. Escape toggles pause only while crafting
 * is closed, and Tab toggles crafting only while unpaused, so at most one menu is open. Opening
 * either menu saves the player's mouse sensitivity and sets it to zero, and closing restores it.
 * Both menus share one saved value, which works because they exclude each other. Cursor lock and
 * visibility are reapplied every frame from lockCursor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenuLogic : MonoBehaviour
{
    private PlayerController s_playerController;
    private PlayerStats s_playerStats;
    public bool gameIsPaused;
    public bool craftingMenuOpened;
    public bool lockCursor;

    public GameObject pauseMenuUI;
    public GameObject craftingMenuUI;

    private float temporaryMouseSensitivity;

    // Start is called before the first frame update
    void Start()
    {
        s_playerController = GameObject.Find("Player").GetComponent<PlayerController>(); 
        s_playerStats = GameObject.Find("MasterLogic").GetComponent<PlayerStats>();
        lockCursor = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Escape is checked before Tab, so if both keys land in one frame the pause wins and the
        // Tab test below sees gameIsPaused.
        if (craftingMenuOpened == false 
            && Input.GetKeyDown(KeyCode.Escape))
        {
            if(gameIsPaused == true)
            {
                Resume();
            }
            else
            {
                Pause();
            }
        }

        if (craftingMenuOpened == true)
        {
            // Stats are refreshed on every frame while the crafting menu is shown, not only when
            // it opens.
            s_playerStats.UpdateStatsInv();
        }

        if(gameIsPaused == false && Input.GetKeyDown(KeyCode.Tab))
        {
            if (craftingMenuOpened == true)
            {
                CloseCraftingMenu();
            }
            else
            {
                s_playerStats.UpdateStatsInv();
                OpenCraftingMenu();
            }
        }
            if (lockCursor == true)
        {
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
        else
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }
    }

    public void Resume()
    {
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1;
        gameIsPaused = false;
        lockCursor = true;
        s_playerController.mouseSensitivity = temporaryMouseSensitivity;
    }

    public void Pause()
    {
        pauseMenuUI.SetActive(true);
        // A time scale of 0 makes Time.deltaTime zero, which freezes the deltaTime-driven timers
        // and fades in the other scripts while paused.
        Time.timeScale = 0;
        gameIsPaused = true;
        lockCursor = false;
        temporaryMouseSensitivity = s_playerController.mouseSensitivity;
        s_playerController.mouseSensitivity = 0;
    }

    public void ToMainMenu()
    {
        // Loads in single mode, replacing all scenes, with time running again as Resume does.
        Time.timeScale = 1;
        SceneManager.LoadScene("Main Menu");
    }

    public void OpenCraftingMenu()
    {
        craftingMenuUI.SetActive(true);
        craftingMenuOpened = true;
        lockCursor = false;
        temporaryMouseSensitivity = s_playerController.mouseSensitivity;
        s_playerController.mouseSensitivity = 0;
    }

    public void CloseCraftingMenu()
    {
        craftingMenuUI.SetActive(false);
        craftingMenuOpened = false;
        lockCursor = true;
        s_playerController.mouseSensitivity = temporaryMouseSensitivity;
    }

}
