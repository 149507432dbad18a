/*
 * Checks the player's inventory through the level's own input and UI. The tests pick items up by
 * position, toggle the flashlight, eat and drink through buttons, and craft through the menu. Each
 * test starts the level, drives it with Game and Play, and reads PlayerInventory, PlayerStats and
 * the scene hierarchy to confirm the result.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InventoryTests
{
    [Fact] // J03
    public void FlashlightTogglesOnlyOnceCarried()
    {
        Game.StartLevel();
        // The flashlight object sits under the player's Camera child. Pressing g only toggles it
        // once the flashlight at (2, 3) has been picked up.
        GameObject light = Play.Player.Find("Camera").Find("Flashlight").gameObject;
        Game.Press("g");
        Assert.False(light.activeSelf);
        Play.PickUpAt(2, 3);
        Game.Press("g");
        Assert.True(light.activeSelf);
        Game.Press("g");
        Assert.False(light.activeSelf);
    }

    [Fact] // J04
    public void PickingUpAddsByIdAndRemovesTheItem()
    {
        Game.StartLevel();
        Game.Run(1);
        // After one second the canteen's label has faded in past an alpha of 0.01.
        Assert.True(GameObject.Find("Canteen").GetComponentInChildren<Text>().color.a > 0.01f);
        // Nothing at (0, -3) gives a canteen. Picking up at (-2, 3) does, and the canteen object
        // is then gone.
        Play.PickUpAt(0, -3);
        Assert.Equal(0, Play.Inventory.canteen);
        Play.PickUpAt(-2, 3);
        Assert.Equal((1, "0"), (Play.Inventory.canteen, Play.Inventory.woodCounter.text));
        Assert.Null(GameObject.Find("Canteen"));

        // Changing itemID makes the flashlight pickup count as wood instead. No flashlight is
        // added, and the wood counter refreshes to show the 3 set by hand.
        Game.Get<MaterialPickup>("Flashlight").itemID = 9;
        Play.Inventory.woodAmount = 3;
        Play.PickUpAt(2, 3);
        Assert.Equal((0, "3"), (Play.Inventory.flashlight, Play.Inventory.woodCounter.text));

        Play.NextDay();
        Play.PickUpAt(8, -6);
        Assert.Equal((8, "8"), (Play.Inventory.woodAmount, Play.Inventory.woodCounter.text));
        Play.NextDay();
        Play.PickUpAt(20, -20);
        Assert.Equal(1, Play.Inventory.radio);
        Assert.True(Game.Get<AudioSource>("RadioSound").isPlaying);
        // Picking up the radio adds one radio and starts its sound, while radiobool stays false.
        Assert.False(Play.Inventory.radiobool);
    }

    [Fact] // J06
    public void EatingAndDrinkingUseWhatIsCarried()
    {
        Game.StartLevel();
        PlayerStats stats = Play.Stats;
        (stats.health, stats.hunger, stats.thirst) = (50, 50, 50);
        // With nothing carried, the buttons change nothing. One meat and one water raise health by
        // 20 and hunger and thirst by 30 each, and both counts drop back to 0.
        Game.Click("ConsumeFood");
        Game.Click("ConsumeWater");
        Assert.Equal((50f, 50f), (stats.health, stats.hunger));
        Play.Inventory.cookedMeatAmount = 1;
        Play.Inventory.waterAmount = 1;
        Game.Click("ConsumeFood");
        Game.Click("ConsumeWater");
        Assert.Equal((70f, 80f, 80f), (stats.health, stats.hunger, stats.thirst));
        Assert.Equal((0, 0), (Play.Inventory.cookedMeatAmount, Play.Inventory.waterAmount));
    }

    [Fact] // J07
    public void CraftingSpendsMaterialsAndEquips()
    {
        Game.StartLevel();
        PlayerInventory inv = Play.Inventory;
        Game.Press("tab");
        Assert.True(GameObject.Find("CraftingMenu"));
        (inv.woodAmount, inv.stoneAmount) = (6, 20);
        Game.Click("CraftBow");
        Assert.Equal(0, GameObject.Find("WeaponList").transform.childCount);
        inv.woodAmount = 40;
        foreach (string craft in new[] { "CraftBow", "CraftBow", "CraftArrow", "CraftAxe", "CraftAxe", "CraftSpear", "CraftSpear", "CraftSpear", "CraftSpear" })
            Game.Click(craft);
        // With 40 wood, this click sequence spends 29 wood and 11 stone, and ends with 1 arrow and
        // 3 spears.
        Assert.Equal((11, 9, 1, 3), (inv.woodAmount, inv.stoneAmount, inv.arrowAmount, inv.spearCount));
        inv.pickaxe = 1;
        Game.Run(0.1f);
        inv.pickaxe = 2;
        Game.Run(0.1f);
        var names = new System.Collections.Generic.List<string>();
        foreach (Transform weapon in GameObject.Find("WeaponList").transform) names.Add(weapon.name);
        // Each weapon appears once, in the order it was gained, even though bow and axe were
        // crafted twice. The pickaxe joins the list once inv.pickaxe is set.
        Assert.Equal(new[] { "Bow(Clone)", "Axe(Clone)", "Spear(Clone)", "Pickaxe(Clone)" }, names);
    }
}
