/*
 * Weapon tests for the rifle, axe, bow, spear and pickaxe: each reaches the needed day or crafts
 * the tool, stands at a fixed spot, holds or presses mouse buttons for set times, and checks ammo
 * text, the health of the deer, tree or stone node, and the pickups left behind.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeaponTests
{
    [Fact] // J13
    public void RifleShootsReloadsAndCounts()
    {
        Game.StartLevel();
        Play.NextDay();
        // After the two pick-ups the rifle is held with an empty clip and 12 in reserve.
        Play.PickUpAt(-5, 19);
        Play.PickUpAt(-5, 22);
        Assert.Contains("weapon: Rifle", Game.Status());
        Text clip = Game.Get<Text>("RifleClip"), reserve = Game.Get<Text>("RifleMax");
        Assert.Equal(("0", "12"), (clip.text, reserve.text));
        Game.Hold("mouse0", 0.1f);
        // Reloading from 0 and 12 fills the clip to 6 and leaves 6; a second reload with a full
        // clip changes nothing.
        Game.Press("r");
        Game.Run(4.6f);
        Assert.Equal(("6", "6"), (clip.text, reserve.text));
        Game.Press("r");
        Game.Run(4.6f);
        Assert.Equal(("6", "6"), (clip.text, reserve.text));

        Play.MoveTo(0, 41);
        Game.Press("mouse0");
        Game.Run(0.1f);
        // One hit takes the deer to 35 and the clip to 5.
        Assert.Equal(35, Game.Get<AnimalHealth>("Deer").health);
        Assert.Equal(("5", "6"), (clip.text, reserve.text));
        // With the reserve emptied, a reload keeps 5 in the clip and 0 in reserve.
        Play.Inventory.rifleAmmoAmount = 0;
        Game.Run(2.5f);
        Game.Press("r");
        Game.Run(4.6f);
        Assert.Equal(("5", "0"), (clip.text, reserve.text));
    }
}

public class MeleeTests
{
    [Fact] // J09
    public void AxeFellsATreeThenSplitsIt()
    {
        Game.StartLevel();
        Play.Craft("CraftAxe");
        Play.MoveTo(12, 7);
        var tree = GameObject.Find("Tree(Clone)").GetComponent<TreeLogic>();
        Game.Hold("mouse0", 2.5f);
        // 2.5 seconds of swings fell the tree: health 10, stage 2, and it now has a Rigidbody.
        Assert.Equal((10, 2), (tree.health, tree.stage));
        Assert.NotNull(tree.GetComponent<Rigidbody>());
        Game.Hold("mouse0", 4.5f);
        Assert.Equal(2, tree.health);
        Game.Hold("mouse0", 1);
        Game.Run(0.1f);
        // A destroyed Unity object compares as false; felling and splitting leave five material
        // pickups and count one chopped tree.
        Assert.False(tree);
        Assert.Equal(1, Game.Get<ObjectivesLogic>("UILogic").treeChoppedDownCount);
        Assert.Equal(5, Object.FindObjectsOfType<MaterialPickupNoUI>().Length);
    }

    [Fact] // J10
    public void BowShootsOnlyAtFullChargeAndArrowsComeBack()
    {
        Game.StartLevel();
        Play.NextDay();
        // Clicking before the bow exists, and then with no arrows, must not fire anything.
        Game.Hold("mouse0", 1.2f);
        Play.Craft("CraftBow", 30);
        Game.Hold("mouse0", 1.2f);
        Game.Run(0.1f);
        Assert.Empty(Object.FindObjectsOfType<ArrowLogic>());
        Game.Click("CraftArrow");
        Game.Click("CraftArrow");
        Play.MoveTo(0, 25);
        // Half a second of draw is not full charge, so both arrows stay.
        Game.Hold("mouse0", 0.5f);
        Game.Run(0.5f);
        Assert.Equal(2, Play.Inventory.arrowAmount);
        Game.Hold("mouse0", 1.2f);
        Game.Run(0.5f);
        Assert.Equal((1, "1"), (Play.Inventory.arrowAmount, Game.Get<UnityEngine.UI.Text>("ArrowCount").text));
        Assert.Equal(20, Game.Get<AnimalHealth>("Deer").health);
        Assert.Equal("Head", Object.FindObjectsOfType<ArrowLogic>()[0].transform.parent.name);

        // Aiming slightly down sends the last arrow into the ground, where it can be picked up
        // again.
        Game.Look(0, -0.3f);
        Game.Run(1);
        Game.Hold("mouse0", 1.2f);
        Game.Run(1);
        Assert.Equal(0, Play.Inventory.arrowAmount);
        Play.PickUpAt(0, 28.5f);
        Assert.Equal(1, Play.Inventory.arrowAmount);
    }

    [Fact] // J11
    public void SpearThrustsThrowsAndIsPickedUpAgain()
    {
        Game.StartLevel();
        Play.NextDay();
        Play.Craft("CraftSpear");
        // Fleeing is off so the deer stays in reach of the thrust and the throws.
        Game.Get<DeerFleeing>("Deer").enabled = false;
        var deer = Game.Get<AnimalHealth>("Deer");
        Play.MoveTo(0, 41.5f);
        Game.Press("mouse0");
        Game.Run(1);
        Assert.Equal(34, deer.health);
        Game.Hold("mouse1", 0.3f);
        Game.Hold("mouse1+mouse0", 0.1f);
        Game.Run(1);
        Assert.Equal(1, Play.Inventory.spearCount);
        Game.Hold("mouse1", 1);
        Game.Hold("mouse1+mouse0", 0.1f);
        Game.Run(1);
        Assert.Equal((0, 4f), (Play.Inventory.spearCount, deer.health));
        // With no spears left the weapon list is empty; picking the thrown one up restores the
        // count, the list entry and the text.
        Assert.Equal(0, GameObject.Find("WeaponList").transform.childCount);
        Play.PickUpAt(0, 41.5f);
        Assert.Equal((1, 1, "1"), (Play.Inventory.spearCount, GameObject.Find("WeaponList").transform.childCount, Game.Get<Text>("SpearCount").text));
        Game.Hold("mouse1", 1);
        Game.Hold("mouse1+mouse0", 0.1f);
        Game.Run(1);
        Assert.Equal(0, Play.Inventory.spearCount);
    }

    [Fact] // J12
    public void PickaxeBreaksAStoneNodeIntoRocks()
    {
        Game.StartLevel();
        Play.NextDay();
        Play.PickUpAt(-5, 16);
        Play.MoveTo(-10, -14);
        var node = Game.Get<StoneNodeLogic>("StoneNode");
        Game.Hold("mouse0", 0.5f);
        Game.Press("2");
        // Half a second of mining takes the node to health 8 and scale 25, and switch blocking
        // keeps key 2 from changing weapon.
        Assert.Equal((8f, 25f), (node.health, node.transform.localScale.x));
        Assert.True(GameObject.Find("WeaponList").GetComponent<weaponChange>().switchBlocked);
        Game.Hold("mouse0", 4.5f);
        Game.Run(0.1f);
        Assert.False(node);
        Assert.Equal(11, System.Array.FindAll(Object.FindObjectsOfType<MaterialPickupNoUI>(), r => r.name == "Rock(Clone)").Length);
        Play.PickUpAt(-10, -11);
        // The stone count reaches 11, matching the rocks the node dropped.
        Assert.Equal(11, Play.Inventory.stoneAmount);
    }
}
