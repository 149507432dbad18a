/*
 * Shared test steps built on Game: each one sets state directly (position, day counter, wood and
 * stone) or sends input, then runs 0.1 seconds so scripts react before the asserts. Output swaps
 * Console.Out for a StringWriter around an action and returns what was written.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>Test helpers: standard output, placing the player, and the next day as sleeping starts it.</summary>
public static class Play
{
    public static string Output(Action action)
    {
        TextWriter before = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        // The finally puts the previous writer back even when the action throws, so later output
        // still reaches the console.
        try { action(); } finally { Console.SetOut(before); }
        return writer.ToString();
    }

    public static Transform Player => GameObject.Find("Player").transform;

    public static void MoveTo(float x, float z) => Player.position = Scenes.At(x, z, 1);

    /// <summary>E at a place, and the frames the pick-up range is open.</summary>
    public static void PickUpAt(float x, float z)
    {
        MoveTo(x, z);
        Game.Press("e");
        Game.Run(0.1f);
    }

    public static void NextDay()
    {
        var days = Game.Get<DayTrackerLogic>("DayTrackerLogic");
        days.currentDay++;
        days.changeScene = true;
        Game.Run(0.1f);
    }

    public static void Craft(string craft, int wood = 10, int stone = 10)
    {
        (Inventory.woodAmount, Inventory.stoneAmount) = (wood, stone);
        Game.Click(craft);
        Game.Run(0.1f);
    }

    public static bool Shown(string name) => GameObject.Find(name);

    /// <summary>Pairs of floats equal within 0.1.</summary>
    public class Near : System.Collections.Generic.IEqualityComparer<(float, float)>
    {
        public bool Equals((float, float) a, (float, float) b) => System.Math.Abs(a.Item1 - b.Item1) < 0.1f && System.Math.Abs(a.Item2 - b.Item2) < 0.1f;
        /// <summary>
        /// Every pair hashes to 0, so comparisons fall through to Equals; a real hash could split
        /// two pairs that are within 0.1 of each other.
        /// </summary>
        public int GetHashCode((float, float) a) => 0;
    }

    public static PlayerInventory Inventory => Game.Get<PlayerInventory>("MasterLogic");
    public static PlayerStats Stats => Game.Get<PlayerStats>("MasterLogic");
}
