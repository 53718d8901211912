/*
 * These tests cover the open sea and effects that run on timers. Play.Lines with wait advances
 * game time, so the tests assert states just before and just after each threshold: when ships
 * spawn, when the storm starts and ends, and when a shot effect expires. The countobject test
 * builds its own hierarchy, lets the component run once and then inspects the children that remain
 * and their colliders.
 */
using System.Linq;
using DigitalRuby.RainMaker;
using MarchingBytes;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The open sea (the patrol and treasure quests, the world's top-up), the weather, the shot effects'
/// lifetime and the level tool countobject.
/// </summary>
public class SeaTests
{
    static GameShip Player { get { return GameManager.Instance.playerShip; } }

    static int Ships(TeamType team)
    {
        // Counts the live ships of one team, leaving sunk ships out.
        return Object.FindObjectsOfType<GameShip>().Count(s => s.team == team && !s.IsDestroy);
    }

    [Fact]
    public void PatrolAndTreasureQuestsEndWithReturn()
    {
        var data = Play.AtSea(0, GameMode.OpenWorld);
        var quests = OpenWorldMissionManager.Instance;
        Play.Lines("enter Quest2");
        var patrol = Assert.IsType<KillEnemyInConcretePlace>(quests.currentMission);
        var targets = patrol._targets.Cast<GameShip>().ToList();
        // The patrol quest has two target ships, and the win comes only with the second.
        Assert.Equal(2, targets.Count);
        targets[0].TakeDamage(Player, targets[0].UnitStats.CurrentArmor);
        Assert.False(GuiManager.instance.winPanel.gameObject.activeSelf);
        targets[1].TakeDamage(Player, targets[1].UnitStats.CurrentArmor);
        // Starting from 0, this quest pays 2500; the treasure quest later adds 2000, giving 4500.
        Assert.Equal(2500, data.gold);
        Assert.Contains("WinPanel/Next/Text: RETURN", Play.Lines("show"));

        Play.Lines("click Next", "enter Quest3");
        Assert.IsType<FindTreaseInOpenSea>(quests.currentMission);
        var treasure = Object.FindObjectOfType<Treasure>();
        var island = Assert.Single(Object.FindObjectsOfType<IslandArea>());  // one island, one of its beaches
        // The treasure stands on one of the island's spawn points, compared within 0.01 to allow
        // for float error.
        Assert.Contains(island.treasureSpawnPoints, p => Vector3.Distance(p.transform.position, treasure.transform.position) < 0.01f);
        Assert.Contains("can't be reached yet", Play.Lines("enter Treasure"));
        Player.transform.position = treasure.transform.position + new Vector3(0, 0, 30);
        Play.Lines("wait 0.1", "enter Treasure");
        Assert.Equal(4500, data.gold);
        Assert.Contains("WinPanel/Next/Text: RETURN", Play.Lines("show"));
        Assert.All(quests.questGivers, q => Assert.True(q.gameObject.activeSelf));
    }

    [Fact]
    public void OpenSeaIsToppedUpWithPoliceTradersAndABeast()
    {
        Play.AtSea(0, GameMode.OpenWorld);
        Play.Lines("wait 1.9");
        // At 1.9 seconds only two police ships exist; by 6.9 seconds the sea holds four police,
        // two traders and one beast.
        Assert.Equal((2, 0, 0), (Ships(TeamType.Police), Ships(TeamType.Traders), Object.FindObjectsOfType<Animal>().Length));
        Play.Lines("wait 5");
        Assert.Equal((4, 2, 1), (Ships(TeamType.Police), Ships(TeamType.Traders), Object.FindObjectsOfType<Animal>().Length));
    }

    [Fact]
    public void StormComesAfterItsPeriodAndPassesAfterItsDuration()
    {
        Play.AtSea(2);
        var rain = Object.FindObjectOfType<RainScript>();
        var storm = AudioManager.Instance.storm;
        Play.Lines("wait 59.5");
        // The storm starts between 59.5 and 60.5 seconds and ends between 79.5 and 80.5, so it
        // lasts about 20 seconds.
        Assert.Equal((0f, false, false), (rain.RainIntensity, rain.EnableWind, storm.isPlaying));
        Play.Lines("wait 1");
        Assert.Equal((1f, true, true), (rain.RainIntensity, rain.EnableWind, storm.isPlaying));
        Play.Lines("wait 19");
        Assert.Equal(1f, rain.RainIntensity);
        Play.Lines("wait 1");
        Assert.Equal((0f, false, false), (rain.RainIntensity, rain.EnableWind, storm.isPlaying));
    }

    [Fact]
    public void ShotEffectGoesBackToThePoolAfterItsLifetime()
    {
        Play.AtSea(2);
        Play.Lines("click Fire");
        var effects = Object.FindObjectsOfType<ParticlesLifeTimer>();
        // One Fire click shoots one broadside.
        Assert.Equal(2, effects.Length);  // one for each gun of the broadside
        Play.Lines("wait 0.8");
        Assert.All(effects, e => Assert.True(e.gameObject.activeSelf));
        Play.Lines("wait 0.4");
        Assert.All(effects, e => Assert.False(e.gameObject.activeSelf));
        // After its lifetime of between 0.8 and 1.2 seconds each effect is deactivated and back in
        // the pool's list.
        Assert.Equal(effects.Select(e => e.gameObject), EasyObjectPool.instance.pooled);
    }

    [Fact]
    public void CountObjectRemovesEveryFourthMatchAndAddsBoxColliders()
    {
        Play.NewPlayer();
        var root = new GameObject("Reef");
        var kids = new[] { "Rock", "Rock", "Rock", "Rock", "Tree", "Rock", "Rock", "Rock", "Rock" }.Select(n => new GameObject(n)).ToList();
        kids.ForEach(k => k.transform.SetParent(root.transform));
        // kids[2] already has a collider, so the tool must not add a second one.
        kids[2].AddComponent<BoxCollider>();
        var tool = root.AddComponent<countobject>();
        tool.Name2destroy = "Rock";
        tool.boxsize = new Vector3(2, 3, 4);
        tool.height = new Vector3(0, 5, 0);
        tool.IsTrigger = true;
        tool.oneshot = tool.boxadd = true;
        // A short wait lets the component run its one pass.
        Play.Lines("wait 0.02");

        var left = Enumerable.Range(0, root.transform.childCount).Select(i => root.transform.GetChild(i).gameObject).ToList();
        Assert.Equal(kids.Skip(1).Take(7), left);  // the root is index 0: indices 1 and 9 go, the Tree at 5 stays
        Assert.Empty(kids[4].GetComponentsInChildren<BoxCollider>());
        foreach (var rock in left.Where(g => g.name == "Rock"))
        {
            var box = Assert.Single(rock.GetComponentsInChildren<BoxCollider>());
            // Each remaining Rock gets boxsize as its size, the y of height as its center and the
            // trigger flag.
            Assert.Equal((2f, 3f, 4f, 5f, true), (box.size.x, box.size.y, box.size.z, box.center.y, box.isTrigger));
        }
        // Both flags are cleared after the pass, so it runs only once.
        Assert.False(tool.oneshot || tool.boxadd);
    }
}
