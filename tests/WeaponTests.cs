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
        Play.PickUpAt(-5, 19);
        Play.PickUpAt(-5, 22);
        Assert.Contains("weapon: Rifle", Game.Status());
        Text clip = Game.Get<Text>("RifleClip"), reserve = Game.Get<Text>("RifleMax");
        Assert.Equal(("0", "12"), (clip.text, reserve.text));
        Game.Hold("mouse0", 0.1f);
        Game.Press("r");
        Game.Run(4.6f);
        Assert.Equal(("6", "6"), (clip.text, reserve.text));
        Game.Press("r");
        Game.Run(4.6f);
        Assert.Equal(("6", "6"), (clip.text, reserve.text));

        Play.MoveTo(0, 41);
        Game.Press("mouse0");
        Game.Run(0.1f);
        Assert.Equal(35, Game.Get<AnimalHealth>("Deer").health);
        Assert.Equal(("5", "6"), (clip.text, reserve.text));
    }
}
