/*
 * These tests load each late story mission at sea and finish it by applying damage or moving the
 * player. They check that the win panel appears only when the last condition is met and that the
 * mission's gold is paid. Player and Won are read again at each use, because the ship and the
 * panel belong to the loaded scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Story missions 4 to 7 (indices 3 to 6): sink the navy patrol, find the treasure, destroy the
/// port through its buildings, slay the sea beast. Each ends in the win.
/// </summary>
public class MissionTests
{
    static GameShip Player { get { return GameManager.Instance.playerShip; } }
    static bool Won { get { return GuiManager.instance.winPanel.gameObject.activeSelf; } }

    [Fact]
    public void SinkingBothNavyShipsWins()
    {
        var data = Play.AtSea(3);
        // Only AI ships are counted, so the player's own ship is left out of the patrol.
        var ships = Object.FindObjectsOfType<GameShip>().Where(s => s.isAi).ToArray();
        Assert.Equal(2, ships.Length);
        // Sinking one of the two ships leaves the mission unwon.
        ships[0].TakeDamage(Player, ships[0].UnitStats.CurrentArmor);
        Assert.False(Won);
        ships[1].TakeDamage(Player, ships[1].UnitStats.CurrentArmor);
        Assert.True(Won);
        Assert.Equal(2500, data.gold);
    }

    [Fact]
    public void TreasureIsReachedOnlyNear()
    {
        var data = Play.AtSea(4);
        var treasure = Object.FindObjectOfType<Treasure>();
        // The player starts more than 50 units away, and entering the treasure from there is
        // refused.
        Assert.True(Vector3.Distance(treasure.transform.position, Player.transform.position) > 50);
        Assert.Contains("can't be reached yet", Play.Lines("wait 0.5", "enter Treasure"));
        Assert.False(Won);

        // 30 units off the treasure is close enough, and a short wait lets the game show the
        // treasure before it is entered.
        Player.transform.position = treasure.transform.position + new Vector3(0, 0, -30);
        Play.Lines("wait 0.1");
        Assert.True(treasure._visual.activeSelf);
        Play.Lines("enter Treasure");
        Assert.True(Won);
        // Taking the treasure hides it and pays 3000.
        Assert.False(treasure._visual.activeSelf);
        Assert.Equal(3000, data.gold);
    }

    [Fact]
    public void PortFallsThroughItsBuildings()
    {
        var data = Play.AtSea(5);
        var port = Object.FindObjectOfType<GamePort>();
        var buildings = port.GetComponentsInChildren<GameGroundBuilding>();
        Assert.True(port.armorIndicator.gameObject.activeSelf);
        buildings[0].TakeDamage(Player, 100);
        // A 100 hit on one building leaves the port at 50 armor, so a further 50 on the second
        // building sinks the port and wins.
        Assert.Equal(50, port.CurrentArmor);
        Assert.False(Won);
        buildings[1].TakeDamage(Player, 50);
        Assert.True(port.IsDestroy);
        Assert.True(Won);
        Assert.Equal(4000, data.gold);
    }

    [Fact]
    public void SlainSeaBeastWins()
    {
        var data = Play.AtSea(6);
        var beast = Object.FindObjectOfType<Animal>();
        // 60 then 40 is 100 damage in total; the first hit alone is not enough to win.
        beast.TakeDamage(Player, 60);
        Assert.False(Won);
        beast.TakeDamage(Player, 40);
        Assert.True(Won);
        Assert.Equal(5000, data.gold);
    }
}
