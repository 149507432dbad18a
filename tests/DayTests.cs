/*
 * Checks the day-by-day flow of the level: what is shown or hidden on each day, and how the
 * weather and sound change with the player's position. It also checks how the clock drives light
 * and ambient sound, how survival sense outlines nearby objects, and where generated trees land.
 * Each test starts the level fresh. Day-based tests step through days with Play.NextDay, and clock
 * tests set LightingManager.TimeOfDay directly, then run the game so the scripts react.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class DayTests
{
    [Fact] // J24: Day0
    public void DayZeroHidesLaterThingsAndTheCabinChangesTheWeather()
    {
        Game.StartLevel();
        // Each name is passed as the assertion message, so a failure tells which object was
        // wrongly shown.
        foreach (string later in new[] { "AllDeer", "Rocks", "RoofSlates", "MagicalPath", "TwigGroup", "Radio", "LoneWolf", "FinishHeli", "BowPanel", "InventoryUI" })
            Assert.False(Play.Shown(later), later);
        Assert.True(RenderSettings.fog && Play.Shown("RiverBarrier"));
        // The clock starts between 20.5 and 20.6 hours.
        Assert.InRange(Game.Get<LightingManager>("MasterLogic").TimeOfDay, 20.5f, 20.6f);
        // The flashlight at (2, 3) does not reveal the path. The canteen at (-2, 3) does, together
        // with its instructions.
        Play.PickUpAt(2, 3);
        Assert.False(Play.Shown("MagicalPath"));
        Play.PickUpAt(-2, 3);
        Assert.True(Play.Shown("MagicalPath") && Play.Shown("PathInstructions"));

        var day0 = Game.Get<Day0_Events>("Day0Events");
        // At z 20 the global fog and player fog are off, the outside fog and snow are on, and the
        // low-pass cutoff is 2891. Back at (0, 0), the cutoff returns to 22000 and the fog comes
        // back.
        Play.MoveTo(0, 20);
        Game.Run(0.1f);
        Assert.Equal((false, false, true, true), (RenderSettings.fog, Play.Shown("PlayerFog"), Play.Shown("OutsideFog"), Play.Shown("OutsideSnow")));
        day0.audioMixer.GetFloat("LowpassSimpleCutoffFreq", out float cutoff);
        Assert.Equal(2891, cutoff);
        Play.MoveTo(0, 0);
        Game.Run(0.1f);
        day0.audioMixer.GetFloat("LowpassSimpleCutoffFreq", out cutoff);
        Assert.Equal((22000f, true, true), (cutoff, RenderSettings.fog, Play.Shown("PlayerFog")));
    }

    [Fact] // J24: Day1 to Day4 and winning
    public void LaterDaysBringTheirThingsAndTheHelicopterWins()
    {
        Game.StartLevel();
        Play.NextDay();
        foreach (string shown in new[] { "AllDeer", "Rocks", "BowPanel", "Functions", "TableJalvozoBuildTrigger", "TwigGroup", "FireplaceTrigger", "CampfireOutsideOff", "BerryBush" })
            Assert.True(Play.Shown(shown), shown);
        Assert.False(Play.Shown("PlayerFog") || Play.Shown("PlayerSnow"));
        Play.NextDay();
        Assert.True(Play.Shown("Radio") && Play.Shown("LoneWolf"));
        Assert.False(Play.Shown("Wolfies"));
        Play.PickUpAt(20, -20);
        Assert.True(Play.Shown("Wolfies"));
        Play.NextDay();
        Assert.True(Play.Shown("WolfiesDay3") && Play.Shown("BridgeUI"));
        Play.NextDay();
        // After the fourth NextDay, the level scene and Day4 are loaded together.
        Assert.Equal(new[] { Scenes.Level, "Day4" }, SceneManager.loadedScenes);
        Assert.True(Play.Shown("FinishHeli"));
        // Standing at (0, 80) and pressing f starts the win fade. A second f and a further second
        // leave only FinishScreen loaded, with the cursor shown.
        Play.MoveTo(0, 80);
        Game.Run(0.1f);
        Game.Press("f");
        Assert.True(Play.Shown("HeliWinFade"));
        Game.Run(1);
        Game.Press("f");
        Game.Run(1);
        Assert.Equal(new[] { "FinishScreen" }, SceneManager.loadedScenes);
        Assert.True(Cursor.visible);
    }

    [Fact] // J25
    public void ClockDrivesTheLightUntilItStops()
    {
        Game.StartLevel();
        var lighting = Game.Get<LightingManager>("MasterLogic");
        lighting.TimeOfDay = 12;
        Game.Run(5);
        // Five seconds move the clock from 12 to about 12.1. That is 0.02 hours per second, so a
        // full 24-hour day takes 1200 s.
        Assert.InRange(lighting.TimeOfDay, 12.09f, 12.11f);
        // Preset is private and is read by reflection. The field name AbientColor is used exactly
        // as the class spells it.
        var preset = (LightingPreset)typeof(LightingManager).GetField("Preset", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(lighting);
        float t = lighting.TimeOfDay / 24;
        Light sun = Game.Get<Light>("Sun");
        Assert.Equal((preset.AbientColor.Evaluate(t).ToString(), preset.FogColor.Evaluate(t).ToString(), preset.DirectionalColor.Evaluate(t).ToString()),
            (RenderSettings.ambientLight.ToString(), RenderSettings.fogColor.ToString(), sun.color.ToString()));
        // The sun's pitch is t * 360 - 90. At noon t is 0.5, so the pitch is 90 and the sun faces
        // straight down.
        Assert.Equal((Quaternion.Euler(t * 360 - 90, 170, 0) * Vector3.forward).ToString(), sun.transform.forward.ToString());
        // Running freely from 23.89 for 2 s would reach 23.93. The 23.9 to 23.91 range shows that
        // the clock halts just short of midnight.
        lighting.TimeOfDay = 23.89f;
        Game.Run(2);
        Assert.InRange(lighting.TimeOfDay, 23.9f, 23.91f);
    }

    [Fact] // J26
    public void AmbientSoundsFollowTheClock()
    {
        Game.StartLevel();
        Transform ambient = GameObject.Find("Ambient").transform;
        // Lists the names of the active children in hierarchy order, separated by spaces.
        string On()
        {
            string on = "";
            foreach (Transform sound in ambient) if (sound.gameObject.activeSelf) on += sound.name + " ";
            return on.Trim();
        }
        Assert.Equal("wolfHowl2", On());
        var lighting = Game.Get<LightingManager>("MasterLogic");
        // For each hour, 0.1 s of play lets the sound objects switch before the active set is
        // compared.
        foreach (var (hour, expected) in new[] {
            (6.5f, "BirdChirp1 BirdChirp2 BirdChirp3 deerSounds1 wolfHowl2"),
            (8.5f, "BirdChirp1 BirdChirp2 BirdChirp3 deerSounds1 wolfHowl2 backgroundMusic"),
            (12.2f, "BirdChirp1 BirdChirp2 BirdChirp3 deerSounds1 deerSounds2 wolfHowl2 backgroundMusic"),
            (16.2f, "BirdChirp1 BirdChirp2 BirdChirp3 deerSounds1 deerSounds2 deerSounds3 wolfHowl2 backgroundMusic"),
            (18.1f, "nightSounds1 nightSounds2 nightSounds3 deerSounds1 deerSounds2 deerSounds3 wolfHowl1 wolfHowl2"),
            (22.2f, "nightSounds1 nightSounds2 nightSounds3 deerSounds1 deerSounds2 deerSounds3 wolfHowl1 wolfHowl2 wolfHowl3") })
        {
            lighting.TimeOfDay = hour;
            Game.Run(0.1f);
            Assert.Equal(expected, On());
        }
    }

    [Fact] // J30
    public void SurvivalSenseOutlinesWhatItTouchesForSevenSeconds()
    {
        Game.StartLevel();
        Play.NextDay();
        var sense = Game.Get<SphereCollider>("SurvivalSense");
        Outline outline = GameObject.Find("Tree(Clone)").GetComponent<Outline>(), deer = GameObject.Find("Deer").GetComponentInChildren<Outline>();
        // Pressing v enables the sense sphere at once. After 1.6 s the tree and deer outlines are
        // on and the sphere has grown to radius 50, but the sphere itself is off again.
        Game.Press("v");
        Assert.True(sense.enabled && Game.Get<SurvivalSenseLogic>("SurvivalSense").survivalSenseActive);
        Game.Run(1.6f);
        Assert.True(outline.enabled && deer.enabled);
        Assert.Equal((50f, false), (sense.radius, sense.enabled));
        // A tap while the sense is cooling down does nothing, while a 1.5 s hold re-enables it.
        // About 7 s after the pulse, the outlines and the active flag clear.
        Game.Press("v");
        Assert.False(sense.enabled);
        Game.Hold("v", 1.5f);
        Assert.True(sense.enabled);
        Game.Run(1.6f);
        Game.Run(7);
        Assert.False(outline.enabled || Game.Get<SurvivalSenseLogic>("SurvivalSense").survivalSenseActive);
    }

    [Fact] // J34
    public void TreePlacerPutsItsTreesOnTheGroundInItsBox()
    {
        Game.StartLevel();
        var placer = Game.Get<TreePlacer>("TreePlacer");
        Bounds box = placer.GetComponent<BoxCollider>().bounds;
        // Trees are kept if their x and z fall inside the box. Their y is replaced with the box
        // centre, so their height does not affect the test.
        var placed = System.Array.FindAll(Object.FindObjectsOfType<TreeLogic>(), t => box.Contains(new Vector3(t.transform.position.x, box.center.y, t.transform.position.z)));
        Assert.Equal(3, placed.Length);
        // All three trees must stand at height 166.5.
        Assert.All(placed, t => Assert.Equal(166.5f, t.transform.position.y));
        Assert.True(placer.done);
    }
}
