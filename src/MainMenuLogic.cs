using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuLogic : MonoBehaviour
{
    public string levelToLoad;

    private void Start()
    {
        // If the level to load hasn't been filled in, display an error;
        if (string.IsNullOrEmpty(levelToLoad))
        {
            Debug.LogError("You haven't assigned a scene to load brochocho");
        }
    }

    public void LoadMainLevel()
    {
        SceneManager.LoadScene(levelToLoad);
    }

    public void ExitGame()
    {
        // Has no effect when running in the editor.
        Application.Quit();
    }
}
