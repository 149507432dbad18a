/*
 * World interaction tests: each one places the player at a fixed spot, presses F or E, sets the
 * inventory or stats a step needs, and waits out cooking, burning, regrowth, door and day timers
 * before checking visibility and values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class WorldTests
{
    [Fact] // J17
    public void BerryBushFeedsThenRegrows()
    {
        Game.StartLevel();
        Play.NextDay();
        (Play.Stats.hungerDrainRate, Play.Stats.hunger) = (0, 50);
        Play.MoveTo(15, 0);
        Game.Press("f");
        Assert.Equal(60, Play.Stats.hunger);
        Assert.False(Play.Shown("BerryText"));
        Game.Press("f");
        Assert.Equal(60, Play.Stats.hunger);
        Game.Run(60);
        Assert.True(Play.Shown("BerryText"));
    }

    [Fact] // J18
    public void WaterQuenchesAndFillsUpToThree()
    {
        Game.StartLevel();
        Play.MoveTo(-15, 0);
        Play.Stats.thirstDrainRate = 0;
        Play.Stats.thirst = 100;
        // At full thirst drinking is refused, so no water is stored.
        Game.Press("f");
        Assert.Equal(0, Play.Inventory.waterAmount);
        Play.Stats.thirst = 80;
        Game.Press("f");
        Assert.Equal((100f, 1), (Play.Stats.thirst, Play.Inventory.waterAmount));
        // Each pass drinks from thirst 10; the last ends at 50, and stored water stops at 3 though
        // the loop would reach 4.
        for (int i = 0; i < 3; i++)
        {
            Play.Stats.thirst = 10;
            Game.Press("f");
        }
        Assert.Equal((50f, 3), (Play.Stats.thirst, Play.Inventory.waterAmount));
    }

    [Fact] // J19
    public void CampfireLightsCooksAndGoesOut()
    {
        Game.StartLevel();
        Play.NextDay();
        var fire = Game.Get<CampfireLogic>("CampfireOutsideOff");
        Play.MoveTo(0, -10);
        Play.Inventory.rawMeatAmount = 4;
        // With no wood the fire won't light; given one wood, four presses leave it lit, three
        // pieces cooking and one raw piece left.
        Game.Press("f");
        Assert.False(fire.isOn);
        Play.Inventory.woodAmount = 1;
        for (int i = 0; i < 4; i++) Game.Press("f");
        Assert.Equal((true, 0, 3, 1), (fire.isOn, Play.Inventory.woodAmount, fire.stuffToCook, Play.Inventory.rawMeatAmount));
        Assert.True(Play.Shown("CanvasOn") && Play.Shown("Meat1") && Play.Shown("Meat2") && Play.Shown("Meat3"));
        Game.Run(5);
        // Collecting after 5 seconds yields nothing; after about 10 the meat has reached the
        // target colour and all three are taken.
        Game.Press("e");
        Assert.Equal(0, Play.Inventory.cookedMeatAmount);
        Game.Run(5.1f);
        Assert.Equal(fire.targetColour.ToString(), Game.Get<Renderer>("Meat1").material.color.ToString());
        Game.Press("e");
        Assert.Equal((3, 0), (Play.Inventory.cookedMeatAmount, fire.stuffToCook));
        // By about 120 seconds after lighting the fire is out and the unlit prompt shows again.
        Game.Run(110);
        Assert.False(fire.isOn);
        Assert.True(Play.Shown("CanvasOff"));
    }

    [Fact] // J20
    public void FireplaceBurnsOneWoodForFiveMinutes()
    {
        Game.StartLevel();
        Play.NextDay();
        Play.MoveTo(4, 24);
        Game.Press("f");
        Assert.False(Play.Shown("CabinFireplace"));
        Play.Inventory.woodAmount = 1;
        Game.Press("f");
        Assert.True(Play.Shown("CabinFireplace"));
        Assert.Equal((false, 0), (Play.Shown("FirePlaceUI"), Play.Inventory.woodAmount));
        // One wood burns for 300 seconds; afterwards the fire is gone and its prompt returns.
        Game.Run(300.1f);
        Assert.Equal((false, true), (Play.Shown("CabinFireplace"), Play.Shown("FirePlaceUI")));
    }

    [Fact] // J21
    public void RoofAndBridgeAreBuiltWithWood()
    {
        Game.StartLevel();
        Play.NextDay();
        var roof = Game.Get<BuildingLogic>("TableJalvozoBuildTrigger");
        Play.MoveTo(0, 18);
        Play.Inventory.woodAmount = 19;
        // 19 wood is one short; the sleep test builds the same roof from 20.
        Game.Press("f");
        Assert.False(roof.roofBuilt);
        Play.Inventory.woodAmount = 50;
        Game.Press("f");
        Assert.True(roof.roofBuilt && Play.Shown("RoofSlates"));
        Assert.False(Play.Shown("TableJalvozoBuildText") || Play.Shown("TableJalvozoBuildTrigger"));
        Play.MoveTo(0, 56);
        // The bridge takes the rest of the wood, removes the barrier, and lets the player walk
        // past z 62.
        Game.Press("f");
        Assert.Equal((0, true, false), (Play.Inventory.woodAmount, Play.Shown("AllBridgePlanks"), Play.Shown("RiverBarrier")));
        Game.Hold("w", 2);
        Assert.True(Play.Player.position.z > Scenes.At(0, 62).z);
    }

    [Fact] // J22
    public void DoorsOpenAndCloseByThemselves()
    {
        Game.StartLevel();
        Animator cabin = Game.Get<Animator>("CabinDoor");
        Play.MoveTo(0, 12);
        Game.Run(0.1f);
        Game.Press("e");
        Assert.True(cabin.GetBool("open"));
        // The door shuts itself within 5.5 seconds, and its label is visible a second later.
        Game.Run(5.5f);
        Assert.Equal((false, true), (cabin.GetBool("open"), cabin.GetBool("close")));
        Game.Run(1);
        Assert.True(GameObject.Find("CabinDoor").GetComponentInChildren<UnityEngine.UI.Text>().color.a > 0.5f);

        var back = Game.Get<LogCabinDoorLogic>("LogCabinDoor");
        Play.MoveTo(0, 27);
        // The back door toggles on each F; left open, it closes by itself within 7.1 seconds.
        Game.Press("f");
        Assert.True(back.isopened && back.myAnim.GetCurrentAnimatorStateInfo(0).IsName("a_Door_Open"));
        Game.Press("f");
        Assert.False(back.isopened);
        Game.Press("f");
        Game.Run(7.1f);
        Assert.False(back.isopened);
        Assert.True(back.myAnim.GetCurrentAnimatorStateInfo(0).IsName("a_Door_Close"));
    }

    [Fact] // J23: the days advance one at a time; sleep heals only under a built roof
    public void SleepingStartsTheNextDay()
    {
        Game.StartLevel();
        Play.Stats.health = 50;
        Play.MoveTo(-4, 24);
        Game.Press("f");
        Assert.True(Play.Shown("DayFadeOut"));
        Game.Run(5.6f);
        Assert.Equal(new[] { Scenes.Level, "Day1" }, SceneManager.loadedScenes);
        // Without a roof, sleeping leaves health at 50, and the new day starts at 7 on the clock.
        Assert.Equal((50f, 7f), (Play.Stats.health, Game.Get<LightingManager>("MasterLogic").TimeOfDay), new Play.Near());
        Assert.StartsWith("Day One", Game.Get<UnityEngine.UI.Text>("DayFadeIn").text);

        // Sleeping again on the same day is refused: stepping off and back onto the bed still
        // leaves day 1.
        Assert.True(Play.Shown("SleepTooEarly"));
        Play.MoveTo(-4, 30);
        Game.Run(0.1f);
        Play.MoveTo(-4, 24);
        Game.Press("f");
        Game.Run(5.6f);
        Assert.Equal(1, Game.Get<DayTrackerLogic>("DayTrackerLogic").currentDay);

        Play.MoveTo(0, 18);
        Play.Inventory.woodAmount = 20;
        Game.Press("f");
        // Once the roof is built and the clock is at 21, sleeping reaches Day2 and heals to 100.
        Game.Get<LightingManager>("MasterLogic").TimeOfDay = 21;
        Play.MoveTo(-4, 24);
        Game.Press("f");
        Game.Run(5.6f);
        Assert.Equal(new[] { Scenes.Level, "Day2" }, SceneManager.loadedScenes);
        Assert.Equal(100, Play.Stats.health);
    }
}
