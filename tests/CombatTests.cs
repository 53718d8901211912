using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Sailing, broadside fire, the enemy AI, sinking and the tutorial. The player starts at
/// (0, 114, 0) heading +z, so starboard is +x; a broadside of two guns deals the ship's Damage.
/// </summary>
public class CombatTests
{
    static GameShip Player { get { return GameManager.Instance.playerShip; } }

    /// <summary>
    /// A new player at sea in a story mission (the menu comes first, as in the game); returns the
    /// AI ships from west to east.
    /// </summary>
    static GameShip[] AiShipsAtSea(int mission)
    {
        Play.AtSea(mission);
        return Object.FindObjectsOfType<GameShip>().Where(s => s.isAi).OrderBy(s => s.transform.position.x).ToArray();
    }

    /// <summary>Mission 4's two navy ships, AI off, 14 units off the port and starboard sides.</summary>
    static GameShip[] StillTargets()
    {
        var ships = AiShipsAtSea(3);
        foreach (var ship in ships) ship.GetComponent<StatePatternEnemy>().enabled = false;
        ships[0].transform.position = new Vector3(-14, 114, 0);
        ships[1].transform.position = new Vector3(14, 114, 0);
        return ships;
    }

    [Fact]
    public void PlayerSailsForwardAndTurns()
    {
        Play.AtSea(2);
        var ship = Player.transform;
        Play.Lines("click SailUp", "wait 1");
        Assert.True(ship.position.z > 1);
        Assert.Equal(0, ship.position.x, 3);
        Play.Lines("steer 1", "wait 1");
        Assert.InRange(ship.eulerAngles.y, 30, 90);
        Assert.True(ship.position.x > 0);
    }

    [Fact]
    public void BroadsideSinksAnEnemyInRange()
    {
        var enemy = StillTargets()[1];
        var data = DataContainer.instance.playerData;
        enemy.UnitStats.CurrentArmor = 1.5f * Player.UnitStats.Damage;
        int police = data.PoliceCount;
        Play.Lines("drag", "click Fire");  // the view turns to starboard
        Assert.Equal(0.5f * Player.UnitStats.Damage, enemy.UnitStats.CurrentArmor);
        Play.Lines("wait 3.1", "click Fire");
        Assert.True(enemy.IsDestroy);
        Assert.DoesNotContain(enemy, GameManager.Instance.allGameShips);
        Assert.True(data.Exp > 0);
        Assert.Equal(police + 1, data.PoliceCount);
        var items = ConsumbleItemsManager.Instance;  // full stocks, two shots, then the loot
        Assert.Equal((140, 128, 138), (items.Food, items.Powder, items.Cannonballs));
    }

    [Fact]
    public void FireRules()
    {
        var ships = StillTargets();
        GameShip port = ships[0], starboard = ships[1];
        float full = port.UnitStats.CurrentArmor, hit = full - Player.UnitStats.Damage;

        Player.Fire(Vector3.right);  // only the starboard guns fire
        Assert.Equal((full, hit), (port.UnitStats.CurrentArmor, starboard.UnitStats.CurrentArmor));
        Player.Fire(Vector3.left);  // reloading
        Assert.Equal(full, port.UnitStats.CurrentArmor);
        Play.Lines("wait 3.1");
        Player.Fire(Vector3.left);
        Assert.Equal(hit, port.UnitStats.CurrentArmor);

        starboard.transform.position = new Vector3(50, 114, 0);  // out of range
        Play.Lines("wait 3.1");
        Player.Fire(Vector3.right);
        Assert.Equal(hit, starboard.UnitStats.CurrentArmor);

        starboard.transform.position = new Vector3(14, 114, 0);
        ConsumbleItemsManager.Instance.Powder = 0;  // no powder
        Play.Lines("wait 3.1");
        Player.Fire(Vector3.right);
        Assert.Equal(hit, starboard.UnitStats.CurrentArmor);
    }

    [Fact]
    public void WaitingBotHoldsThenChasesAndFiresBack()
    {
        var ships = AiShipsAtSea(3);  // two waiting navy ships at (-60, 140) and (60, 140)
        var near = ships[0].GetComponent<StatePatternEnemy>();
        var start = near.transform.position;
        Play.Lines("wait 1");
        Assert.Equal(start, near.transform.position);

        Player.transform.position = new Vector3(-25, 114, 140);  // in sight of one, beyond its attack range
        Play.Lines("wait 0.2");
        Assert.Same(near.chaseState, near.currentState);
        Play.Lines("wait 4");
        Assert.True(Vector3.Distance(start, near.transform.position) > 1);
        Assert.True(Player.UnitStats.CurrentArmor < Player.UnitStats.maxArmor);
        Assert.Equal(new Vector3(60, 114, 140), ships[1].transform.position);
    }

    [Fact]
    public void TraderTurnsOnWhoHitsIt()
    {
        Play.AtSea(1);  // the tutorial's schooner, a trader, lies 14 units to starboard
        var trader = Object.FindObjectOfType<StatePatternEnemy>();
        Play.Lines("wait 1");
        Assert.Same(trader.patrolState, trader.currentState);
        Assert.Equal(Player.UnitStats.maxArmor, Player.UnitStats.CurrentArmor);
        Play.Lines("drag", "click Fire");
        Assert.Same(trader.attackState, trader.currentState);
        Assert.Same(Player, trader.target);
        Play.Lines("wait 0.5");
        Assert.True(Player.UnitStats.CurrentArmor < Player.UnitStats.maxArmor);
    }

    [Fact]
    public void TutorialSteps()
    {
        Play.AtSea(0);
        var data = DataContainer.instance.playerData;
        var point = Object.FindObjectOfType<TutorMission>().point;
        Play.Lines("click SailUp", "click SailUp", "wait 1.5", "drag", "wait 1.5");
        Assert.False(point.activeSelf);  // the helm not turned yet
        Play.Lines("steer -1", "wait 0.5", "steer 0", "wait 1");
        Assert.True(point.activeSelf);
        Assert.False(GuiManager.instance.winPanel.gameObject.activeSelf);
        Play.Lines("wait 9");
        Assert.True(GuiManager.instance.winPanel.gameObject.activeSelf);
        Assert.Equal(1000, data.gold);

        Play.Lines("click Next", "drag", "click Fire", "steer -0.2", "wait 3.1");  // the schooner
        Assert.False(GuiManager.instance.winPanel.gameObject.activeSelf);
        Play.Lines("click Fire");
        Assert.True(GuiManager.instance.winPanel.gameObject.activeSelf);
        Assert.Equal(2500, data.gold);
    }
}
