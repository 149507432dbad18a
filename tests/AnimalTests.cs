/*
 * Plays the level through the Game and Play helpers and checks how animals and the rock spawner
 * behave. Every test starts with Game.StartLevel, and most then call Play.NextDay before they
 * equip, walk, aim and hold inputs. Outcomes are read straight from the component fields and the
 * objects found in the scene. Several tests hold the deer still or set its health and position by
 * hand, so that each assertion depends on one thing only.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class AnimalTests
{
    /// <summary>
    /// Looks up the object's Animator and compares layer 0's current state to the exact state name.
    /// </summary>
    static bool Playing(string objectName, string state) => Game.Get<Animator>(objectName).GetCurrentAnimatorStateInfo(0).IsName(state);

    [Fact] // J14
    public void AnimalDiesOnceAndIsButcheredIntoMeat()
    {
        Game.StartLevel();
        Play.NextDay();
        Play.Craft("CraftAxe");
        // Fleeing is turned off so that the deer does not run from the player, who is walked up to
        // it next.
        Game.Get<DeerFleeing>("Deer").enabled = false;
        var deer = Game.Get<AnimalHealth>("Deer");
        Play.MoveTo(0, 41.5f);
        Game.Hold("mouse0", 3.5f);
        // Holding the attack button for 3.5 s should leave health at -10 and corpseHealth at 3.
        // Both values are checked as one tuple, so a failure shows them together.
        Assert.Equal((-10f, 3), (deer.health, deer.corpseHealth));
        Assert.False(deer.GetComponent<Animator>().enabled || deer.GetComponent<NavMeshAgent>().enabled);
        Assert.True(deer.animalDeathNoise.isPlaying);
        Assert.False(deer.GetComponentsInChildren<Rigidbody>()[0].isKinematic);
        // The second 3.5 s hold, made after the view is turned, removes the corpse.
        // Assert.False(deer) then relies on a destroyed Unity object converting to false.
        Game.Look(0, -0.3f);
        Game.Hold("mouse0", 3.5f);
        Game.Run(0.1f);
        Assert.False(deer);
        Assert.Equal(1, Game.Get<ObjectivesLogic>("UILogic").deerKillCount);
        // Picking up at (0, 43) after butchering should give 2 raw meat.
        Play.PickUpAt(0, 43);
        Assert.Equal(2, Play.Inventory.rawMeatAmount);
    }

    [Fact] // J10, J11, J13: the damage of each hit zone
    public void HitZonesScaleTheDamage()
    {
        Game.StartLevel();
        Play.NextDay();
        Play.Craft("CraftBow", 30, 10);
        Game.Click("CraftArrow");
        Game.Click("CraftArrow");
        Play.Craft("CraftSpear");
        Play.PickUpAt(-5, 19);
        Play.PickUpAt(-5, 22);
        Game.Press("3");
        Game.Press("r");
        Game.Run(5);
        Game.Get<DeerFleeing>("Deer").enabled = false;
        var deer = Game.Get<AnimalHealth>("Deer");
        Vector3 standing = deer.transform.position;
        // Restores health to 50 and lifts the deer by lift from its standing spot. It then selects
        // a weapon by key, walks to z 41.5, holds input for seconds and waits 2.5 s. It returns
        // the health lost. A lift of 0.8 or 1.45 puts a different height of the body in the line
        // of attack.
        float Damage(float lift, string key, string input, float seconds)
        {
            (deer.health, deer.transform.position) = (50, standing + Vector3.up * lift);
            Game.Press(key);
            Play.MoveTo(0, 41.5f);
            Game.Hold(input, seconds);
            Game.Run(2.5f);
            return 50 - deer.health;
        }
        // Expected damage: key 2 gives 10 low and 8 high. Key 3 gives 10 at both heights. Key 1,
        // held 1.2 s, gives 10 low and 7 high. The four single-frame hits use Game.Frame as the
        // hold length.
        Assert.Equal(new[] { 10f, 8f, 10f, 10f, 10f, 7f }, new[] {
            Damage(0.8f, "2", "mouse0", Game.Frame), Damage(1.45f, "2", "mouse0", Game.Frame),
            Damage(0.8f, "3", "mouse0", Game.Frame), Damage(1.45f, "3", "mouse0", Game.Frame),
            Damage(0.8f, "1", "mouse0", 1.2f), Damage(1.45f, "1", "mouse0", 1.2f) });
    }

    [Fact] // J15
    public void DeerFleeThePlayerAndTheWolfAndWander()
    {
        Game.StartLevel();
        Play.NextDay();
        var agent = Game.Get<NavMeshAgent>("Deer");
        var wander = Game.Get<NavMeshAgent>("WanderDeer");
        // At the start of day 1 the deer moves at speed 3 and walks, while the idle deer plays its
        // idle state.
        Assert.Equal((3f, true, true), (agent.speed, Playing("Deer", "a_Deer_walk"), Playing("IdleDeer", "a_Deer_Idle")));
        Vector3 goal = wander.destination, from = wander.transform.position;
        Game.Run(5);
        Assert.NotEqual(goal, wander.destination);
        // The new wander goal must be at least 0.1 from the start point, and no farther than 10
        // plus the old goal's distance.
        Assert.InRange(Vector3.Distance(wander.destination, from), 0.1f, 10 + Vector3.Distance(from, goal));
        // The wanderer's height must equal the ground at (0, 0), because agent movement sets y to
        // the ground found below.
        Assert.Equal(Scenes.At(0, 0).y, wander.transform.position.y);
        Assert.Equal((10f, true), (Game.Get<NavMeshAgent>("Enemy").speed, Playing("Enemy", "a_Deer_Run")));

        float z = agent.transform.position.z;
        Play.MoveTo(0, 35);
        Game.Run(0.5f);
        Assert.Equal((10f, true), (agent.speed, Playing("Deer", "a_Deer_Run")));
        // Once the player is at z 35, the deer runs at speed 10. In 0.5 s it can cover at most 5,
        // so a 4 to 5.5 gain in z allows for the reaction time and the range of a frame.
        Assert.InRange(agent.transform.position.z - z, 4, 5.5f);
    }

    [Fact] // J16
    public void WolvesChaseBiteAndHunt()
    {
        Game.StartLevel();
        Play.NextDay();
        Game.Run(0.5f);
        Assert.Equal(10, Game.Get<NavMeshAgent>("Wolf").speed);
        Assert.True(Playing("Wolf", "a_Wolf_Run"));
        // Positions are compared as strings, so the match holds only to the precision that
        // Vector3.ToString prints.
        Assert.Equal(GameObject.Find("Enemy").transform.position.ToString(), Game.Get<NavMeshAgent>("Wolf").destination.ToString());
        Play.NextDay();
        Play.MoveTo(10, 30);
        Game.Run(2);
        // Bite timing: health is 90 after 2 s and still 90 after 1.5 s more. It drops to 80 within
        // the next 0.6 s, so a second bite lands between 3.5 s and 4.1 s.
        Assert.Equal(90, Play.Stats.health);
        Game.Run(1.5f);
        Assert.Equal(90, Play.Stats.health);
        Game.Run(0.6f);
        Assert.Equal(80, Play.Stats.health);
        Game.Hold("w", 1);
        Assert.InRange(Play.Player.position.z - Scenes.At(10, 30).z, 4, 6);

        // PackWolf7 does not exist until objective6 is set. One 0.1 s step later, wolves 0 to 7
        // must each stand within 25 of the spawner.
        Assert.Null(GameObject.Find("PackWolf7"));
        Game.Get<ObjectivesLogic>("UILogic").objective6 = true;
        Game.Run(0.1f);
        Vector3 spawner = GameObject.Find("WolfSpawner").transform.position;
        for (int i = 0; i < 8; i++) Assert.True(Vector3.Distance(GameObject.Find("PackWolf" + i).transform.position, spawner) < 25);
    }

    [Fact] // J35
    public void RockSpawnerDropsARockPerHitAndRefills()
    {
        Game.StartLevel();
        var spawner = Game.Get<RockLogic>("RockSpawner");
        // A hit of 5 takes health from 15 to 10 and drops a rock clone one unit above the spawner.
        // A hit of 20 pushes health below zero, and after 0.1 s it is back at 15.
        spawner.TakeDamage(5);
        Assert.Equal(10, spawner.health);
        Assert.Equal(spawner.transform.position + Vector3.up, GameObject.Find("Rock(Clone)").transform.position);
        spawner.TakeDamage(20);
        Game.Run(0.1f);
        Assert.Equal(15, spawner.health);
    }
}
