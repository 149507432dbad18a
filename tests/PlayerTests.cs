using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests
{
    [Fact] // J27
    public void EscapePausesAndTheMainMenuRunsTimeAgain()
    {
        Game.StartLevel();
        var controller = Game.Get<PlayerController>("Player");
        Game.Press("escape");
        Assert.Equal(0, Time.timeScale);
        Assert.True(GameObject.Find("PauseMenu"));
        Assert.Equal((CursorLockMode.None, true, 0f), (Cursor.lockState, Cursor.visible, controller.mouseSensitivity));
        Game.Press("tab");
        Assert.Null(GameObject.Find("CraftingMenu"));
        Game.Press("escape");
        Assert.Equal((1f, 3.5f, CursorLockMode.Locked), (Time.timeScale, controller.mouseSensitivity, Cursor.lockState));

        Game.Press("escape");
        Game.Click("ToMainMenu");
        Game.Run(0.1f);
        Assert.Equal(new[] { "Main Menu" }, SceneManager.loadedScenes);
        Game.Click("LoadMainLevel");
        Game.Run(0.1f);
        Game.Hold("w", 1);
        Assert.True(Play.Player.position.z > Scenes.At(0, 3).z);
    }
}
