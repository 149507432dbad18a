/*
 * Start-up tests of the main menu, the first level load, a menu with no scene set, a hidden object
 * and the analytics sent on quit. They run one at a time because they share loaded scenes and
 * console output.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    [Fact] // J01
    public void MainMenuOpensTheLevelAndDayZero()
    {
        Game.Start();
        Game.Run(0.1f);
        Assert.Equal(new[] { "Main Menu" }, SceneManager.loadedScenes);
        Assert.Equal((CursorLockMode.None, true), (Cursor.lockState, Cursor.visible));
        Game.Click("ExitGame");
        Assert.True(Application.quitRequested);
        Game.StartLevel();
        Assert.Equal(new[] { Scenes.Level, "Day0" }, SceneManager.loadedScenes);
        Assert.StartsWith("Day Zero", Game.Get<Text>("DayFadeIn").text);
    }

    [Fact] // J01: a menu with no level set logs its error
    public void MenuWithNoLevelLogsItsError()
    {
        Game.Start();
        // The scene's own menu is switched off so only the new one logs during the captured frame.
        Game.Get<MainMenuLogic>("MainMenu").enabled = false;
        string said = Play.Output(() =>
        {
            new GameObject("Menu2").AddComponent<MainMenuLogic>();
            Game.Run(Game.Frame);
        });
        Assert.Contains("Error: You haven't assigned a scene to load", said);
    }

    [Fact] // J33
    public void KysHidesItsObjectAtStart()
    {
        Game.StartLevel();
        Assert.Null(GameObject.Find("Kys"));
    }
}

public class QuitTests
{
    [Fact] // J32
    public void QuittingSendsWholeSecondsPlayedOnce()
    {
        Game.StartLevel();
        Game.Run(3);
        string said = Play.Output(UnityEngine.Application.Quit);
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(said, "Analytics: PlayerStats"));
        // Three seconds of play must be reported once, as a whole number.
        Assert.Contains("Analytics: PlayerStats TimeSpentPlaying=3\n", said);
    }
}
