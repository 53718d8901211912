/*
 * Each test here starts a game through Play, either in the sea or as a new player in the menu, and
 * then feeds it text lines such as enter, click, wait and show. It then checks the save data that
 * Play returns, the GUI panels and Time.timeScale. Gold starts at zero in these runs, so each gold
 * assertion is the sum of the rewards paid in that test. The show line returns the active texts,
 * which the tests search for labels such as the shop's gold or the Next button's caption.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A mission's end (win, reward, next, lose), pause, the open sea's quests and the port shop.
/// Story mission 3 (index 2) is won by entering its two bays.
/// </summary>
public class FlowTests
{
    /// <summary>
    /// Shortcut to the GUI singleton, read again after each step because the panels it holds are
    /// toggled by the game.
    /// </summary>
    static GuiManager Gui { get { return GuiManager.instance; } }

    [Fact]
    public void WonMissionPaysUnlocksAndDoublesTheReward()
    {
        var data = Play.AtSea(2);
        Play.Lines("enter BayA", "enter BayB");
        Assert.True(Gui.winPanel.gameObject.activeSelf);
        // Mission index 2 pays 2000 on the win, and the next mission at index 3 is unlocked.
        Assert.Equal(2000, data.gold);
        Assert.True(data.missionData.missions[3].Unlock);
        // The rewarded video pays the reward a second time, so 2000 becomes 4000, and the menu's
        // gold label shows the saved total.
        Assert.Contains("Ad: rewarded video watched", Play.Lines("click DoubleReward"));
        Assert.Equal(4000, data.gold);
        Assert.Contains("Gold: 4000", Play.Lines("click Menu", "show"));
    }

    [Fact]
    public void RewardBonusItemAdds3000()
    {
        var data = Play.NewPlayer();
        data.bonusItemsData.bonusItems.First(b => b.bonusType == BonusItem.StatType.reward).Unlock = true;
        // Saving before loading makes the unlocked reward bonus part of the data the game scene
        // reads.
        DataContainer.instance.SaveData.Save();
        Play.Load("Game", 2);
        Play.Lines("enter BayA", "enter BayB");
        // The base 2000 plus the bonus 3000 gives 5000.
        Assert.Equal(5000, data.gold);
    }

    [Fact]
    public void NextLoadsTheNextMission()
    {
        var data = Play.AtSea(2);
        Play.Lines("enter BayA", "enter BayB", "click Next");
        Assert.Equal(3, data.currentMission);
        Assert.Equal("Mission4", StoryMissionsManager.Instance.currentGameMission.name);
        Assert.False(Gui.winPanel.gameObject.activeSelf);

        // Index 6 is the seventh and last story mission, so the win panel hides Next.
        Play.Load("Game", 6);  // the last mission has no next
        GameManager.Instance.Win();
        Assert.False(Gui.nextButton.gameObject.activeSelf);
    }

    [Fact]
    public void SunkPlayerLosesAndRestarts()
    {
        var data = Play.AtSea(2);
        var ship = GameManager.Instance.playerShip;
        // Damage equal to the current armor sinks the ship, and a null attacker is accepted for
        // the player's own loss.
        ship.TakeDamage(null, ship.UnitStats.CurrentArmor);
        Assert.True(Gui.losePanel.gameObject.activeSelf);
        Assert.False(Gui.winPanel.gameObject.activeSelf);
        // The lose panel freezes time, and Restart must set it back to 1 or the reloaded mission
        // stays frozen.
        Assert.Equal(0, Time.timeScale);

        Play.Lines("click Restart");
        Assert.Equal(2, data.currentMission);
        Assert.False(Gui.losePanel.gameObject.activeSelf);
        Assert.False(GameManager.Instance.playerShip.IsDestroy);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseStopsTheGameUntilResume()
    {
        Play.AtSea(2);
        var ship = GameManager.Instance.playerShip.transform;
        Play.Lines("click SailUp", "wait 1", "click Pause");
        float z = ship.position.z;
        var shown = Play.Lines("wait 1", "show");
        Assert.Equal(0, Time.timeScale);
        // With timeScale at 0 the ship, sailing forward, has not moved along z in the second spent
        // paused.
        Assert.Equal(z, ship.position.z);
        Assert.Contains("PausePanel/MissionText: Sail to both bays!", shown);

        Play.Lines("click Resume", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.True(ship.position.z > z);
    }

    [Fact]
    public void QuestGiverStartsAMissionThatEndsWithReturn()
    {
        var data = Play.AtSea(0, GameMode.OpenWorld);
        var quests = OpenWorldMissionManager.Instance;
        Assert.All(quests.questGivers, q => Assert.True(q.gameObject.activeSelf));
        Play.Lines("enter Quest1");
        // Entering the first quest giver starts a kill mission and hides all givers, so only one
        // quest runs at a time.
        var mission = Assert.IsType<KillEnemyInOpenSea>(quests.currentMission);
        Assert.All(quests.questGivers, q => Assert.False(q.gameObject.activeSelf));

        // The targets are copied first, because sinking a target can change the mission's own list
        // during the loop.
        foreach (GameShip trader in mission._targets.ToList())
            trader.TakeDamage(GameManager.Instance.playerShip, trader.UnitStats.CurrentArmor);
        // The quest pays 1500, and its Next button reads RETURN instead of loading a story
        // mission.
        Assert.Equal(1500, data.gold);
        Assert.Contains("WinPanel/Next/Text: RETURN", Play.Lines("show"));
        Assert.All(quests.questGivers, q => Assert.True(q.gameObject.activeSelf));

        Play.Lines("click Next");
        Assert.False(Gui.winPanel.gameObject.activeSelf);
        Assert.Same(quests, OpenWorldMissionManager.Instance);  // still at sea
    }

    [Fact]
    public void PortShopSellsPowderForGoldUpToTheHold()
    {
        var data = Play.AtSea(0, GameMode.OpenWorld);
        var items = ConsumbleItemsManager.Instance;
        data.gold = 4;
        // One barrel below a full hold of 100, so exactly one purchase fits.
        items.Powder = items.Powder - 1;
        Assert.Contains("ShopGold: 4", Play.Lines("enter PiratePort", "show"));

        Play.Lines("click BuyPowder");  // 3 gold a barrel
        // One barrel at 3 gold: 4 gold drops to 1 and the hold reaches 100.
        Assert.Equal((100, 1f), (items.Powder, data.gold));
        Assert.Contains("ShopGold: 1", Play.Lines("show"));
        // A full hold is checked and the buy refused before any gold is taken.
        Assert.Contains("Your hold is full!", Play.Lines("click BuyPowder", "show"));
        Assert.Equal((100, 1f), (items.Powder, data.gold));

        items.Powder = 50;
        // With room in the hold, 1 gold is less than the 3 a barrel costs, so nothing changes.
        Assert.Contains("Not enough gold!", Play.Lines("click BuyPowder", "show"));
        Assert.Equal((50, 1f), (items.Powder, data.gold));
    }
}
