/*
 * Play-through tests of pausing and menus, movement, vitals and death, weapon switching, the
 * diary, objectives and world labels. Each test starts the level, feeds keys, mouse and time
 * through Game, and checks scene, cursor, transform and UI state, so the amounts of time passed to
 * Run are what the asserts depend on.
 */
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
        // Pausing freezes time, frees and shows the cursor, and sets mouse sensitivity to 0 so the
        // view can't turn under the menu.
        Assert.Equal(0, Time.timeScale);
        Assert.True(GameObject.Find("PauseMenu"));
        Assert.Equal((CursorLockMode.None, true, 0f), (Cursor.lockState, Cursor.visible, controller.mouseSensitivity));
        Game.Press("tab");
        Assert.Null(GameObject.Find("CraftingMenu"));
        Game.Press("escape");
        // A second Escape resumes the game: time scale 1, sensitivity back to 3.5, cursor locked
        // again.
        Assert.Equal((1f, 3.5f, CursorLockMode.Locked), (Time.timeScale, controller.mouseSensitivity, Cursor.lockState));

        Game.Press("escape");
        Game.Click("ToMainMenu");
        Game.Run(0.1f);
        Assert.Equal(new[] { "Main Menu" }, SceneManager.loadedScenes);
        Game.Click("LoadMainLevel");
        Game.Run(0.1f);
        // Walking forward after reloading from the main menu shows time runs again after leaving
        // through the pause menu.
        Game.Hold("w", 1);
        Assert.True(Play.Player.position.z > Scenes.At(0, 3).z);
    }
}

public class MovementTests
{
    [Fact] // J02
    public void WalkSprintJumpLookAndTheRiverBarrier()
    {
        Game.StartLevel();
        Transform player = Play.Player;
        Game.Hold("w", 1);
        float z = player.position.z;
        // The distance is measured over the second held second, so any start-up from rest falls
        // outside it, and should be about 6 units; sprinting below should cover about 9.5.
        Game.Hold("w", 1);
        Assert.InRange(player.position.z - z, 5.5f, 6.5f);
        z = player.position.z;
        Game.Hold("shift+w", 1);
        float stamina = Play.Stats.stamina;
        Assert.InRange(player.position.z - z, 8.5f, 10.5f);
        Assert.True(stamina < 100);
        // Stamina stays flat for the 1.5 seconds after sprinting stops and only refills in the
        // second after that.
        Game.Run(1.5f);
        Assert.Equal(stamina, Play.Stats.stamina);
        Game.Run(1);
        Assert.True(Play.Stats.stamina > stamina);

        float ground = player.position.y;
        Game.Press("space");
        Game.Run(0.2f);
        Assert.True(player.position.y > ground + 1);
        Game.Run(2);
        // After two seconds the player is back at the starting height to three decimal places.
        Assert.Equal(ground, player.position.y, 3);

        // The large downward pitch input stops at 80 degrees on the camera, while the yaw turn
        // leaves the body at least 10 degrees off its start.
        Game.Look(5, -100);
        Assert.InRange(player.rotation.eulerAngles.y, 10, 350);
        Assert.Equal(80, GameObject.Find("Camera").transform.localEulerAngles.x, 1);

        Play.MoveTo(0, 56);
        player.rotation = Quaternion.identity;
        Game.Hold("w", 2);
        // From z 56 facing straight ahead, two seconds of walking must stop before z 59 while the
        // bridge is unbuilt.
        Assert.True(player.position.z < Scenes.At(0, 59).z);
    }
}

public class VitalsTests
{
    [Fact] // J05
    public void StarvingHurtsEveryFiveSecondsThenDeathAndRespawn()
    {
        Game.StartLevel();
        PlayerStats stats = Play.Stats;
        float hunger = stats.hunger, thirst = stats.thirst;
        Game.Run(1);
        // Near allows 0.1 of drift, so hunger and thirst each lose about 1 per second.
        Assert.Equal((hunger - 1, thirst - 1), (stats.hunger, stats.thirst), new Play.Near());
        (stats.hunger, stats.stamina) = (0, 0);
        // With hunger at 0 the first 10 damage lands between 1.9 and 2.1 seconds, and the next
        // between 6.8 and 7.2, five seconds later.
        Game.Run(1.9f);
        Assert.Equal(100, stats.health);
        Game.Run(0.2f);
        Assert.Equal(90, stats.health);
        Assert.True(GameObject.Find("DamageIndicator"));
        Game.Run(4.7f);
        Assert.Equal(90, stats.health);
        Game.Run(0.4f);
        Assert.Equal(80, stats.health);

        stats.health = 5;
        Play.MoveTo(10, 10);
        Game.Run(5);
        Assert.True(GameObject.Find("DeathFade"));
        Assert.True(Game.Get<AudioSource>("StaminaDrain").isPlaying && Game.Get<AudioSource>("HungerNoise").isPlaying);
        Game.Run(7.5f);
        Assert.Null(GameObject.Find("DeathFade"));
        // Positions are compared as Vector3.ToString text, which rounds, so tiny float differences
        // don't fail.
        Assert.Equal(new Vector3(960, 167.5f, 1887).ToString(), Play.Player.position.ToString());
        Assert.Equal((75f, 100f), (stats.health, stats.stamina));
        Assert.InRange(stats.hunger, 65, 75);
        Game.Run(5);
        // Five more seconds let the bars catch up: 75 health shows as 0.75 fill and 75%.
        Assert.Equal((0.75f, 0.75f, "Health: 75%"), (stats.healthBar.fillAmount, stats.healthBarInv.value, stats.healthBarTxt.text));
    }
}

public class MenuTests
{
    [Fact] // J08
    public void WeaponsSwitchByKeyAndScrollButNotMidSwing()
    {
        Game.StartLevel();
        (Play.Inventory.woodAmount, Play.Inventory.stoneAmount, Play.Inventory.pickaxe) = (20, 10, 1);
        foreach (string craft in new[] { "CraftBow", "CraftAxe", "CraftSpear" }) Game.Click(craft);
        Game.Run(0.1f);
        Transform weapons = GameObject.Find("WeaponList").transform;
        // Joins the names of active weapons with "(Clone)" turned into a space, so one active
        // weapon gives its bare name and two active weapons would fail every assert.
        string Active()
        {
            string active = "";
            foreach (Transform w in weapons) if (w.gameObject.activeSelf) active += w.name.Replace("(Clone)", " ");
            return active.Trim();
        }
        Assert.Equal("Bow", Active());
        Game.Press("2");
        Assert.Equal("Axe", Active());
        Game.Scroll(-1);
        Assert.Equal("Spear", Active());
        // Key 4 brings up the pickaxe; pressing 1 while it is mid-swing is ignored, and one second
        // later the same key works.
        Game.Press("4");
        Game.Hold("mouse0", 0.1f);
        Game.Press("1");
        Assert.Equal("Pickaxe", Active());
        Game.Run(1);
        Game.Press("1");
        Assert.Equal("Bow", Active());
    }

    [Fact] // J28
    public void DiaryZoomsInAndOut()
    {
        Game.StartLevel();
        Animator diary = Game.Get<Animator>("Diary");
        Game.Press("m");
        Assert.True(diary.GetCurrentAnimatorStateInfo(0).IsName("DiaryZoomIn"));
        Game.Press("m");
        Assert.True(diary.GetCurrentAnimatorStateInfo(0).IsName("DiaryZoomOut"));
    }

    [Fact] // J29
    public void FirstObjectiveNeedsMoreThanTwentyOfEach()
    {
        Game.StartLevel();
        var objectives = Game.Get<ObjectivesLogic>("UILogic");
        (Play.Inventory.woodAmount, Play.Inventory.stoneAmount) = (20, 21);
        Game.Run(0.1f);
        // 20 wood with 21 stone is not enough; the objective needs more than 20 of each.
        Assert.False(objectives.objective1);
        Play.Inventory.woodAmount = 21;
        Game.Run(0.1f);
        Assert.True(objectives.objective1);
        Assert.True(GameObject.Find("Objective2"));
    }

    [Fact] // J31
    public void LabelsFadeInNearThePlayerFacingTheCamera()
    {
        Game.StartLevel();
        UnityEngine.UI.Text crash = GameObject.Find("CrashSiteLabel").GetComponentInChildren<UnityEngine.UI.Text>();
        UnityEngine.UI.Text note = GameObject.Find("NoteLabel").GetComponentInChildren<UnityEngine.UI.Text>();
        Game.Run(1);
        // From the spawn point both labels stay fully transparent; near (1, -5) they fade in above
        // half, then fall below 0.1 again at (0, 10).
        Assert.Equal((0f, 0f), (crash.color.a, note.color.a));
        Play.MoveTo(1, -5);
        Game.Run(1);
        Assert.True(crash.color.a > 0.5f && note.color.a > 0.5f);
        Assert.Equal(("Crash site", "A note"), (crash.text, note.text));
        Vector3 facing = GameObject.Find("CrashSiteLabel").GetComponentInChildren<Canvas>().transform.forward;
        Assert.Equal(Camera.main.transform.forward.ToString(), facing.ToString());
        Play.MoveTo(0, 10);
        Game.Run(1);
        Assert.True(crash.color.a < 0.1f && note.color.a < 0.1f);
    }
}
