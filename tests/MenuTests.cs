/*
 * These tests walk the menu from a new player's start and check which screen is open after each
 * click. Battle and OPEN WORLD load the game scene, and the tests check the mission index and game
 * mode stored in the data. On the prepare screen, a ship the player doesn't own shows a price and
 * Buy instead of Battle. After a hire, a tutor popup stops time and blocks the screen beneath it
 * until OK closes it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu: one screen open at a time, Battle and OPEN WORLD into the game scene, the prepare
/// screen's ship shop, and the tutor popup after a hire.
/// </summary>
public class MenuTests
{
    /// <summary>
    /// Joins the names of the active screens with commas, so a single name proves that exactly one
    /// screen is open.
    /// </summary>
    static string OpenScreens()
    {
        var m = MenuManager.instance;
        var screens = new[] { m.mainScreen, m.missionsScreen, m.shipyardScreen, m.upgradeScreen, m.prepareScreen };
        return string.Join(",", screens.Where(s => s.gameObject.activeSelf).Select(s => s.name));
    }

    [Fact]
    public void EachScreenOpensAloneAndBackReturns()
    {
        Play.NewPlayer();
        Assert.Equal("Main", OpenScreens());
        Play.Lines("click Missions");
        Assert.Equal("MissionsScreen", OpenScreens());
        Play.Lines("click Level1");
        Assert.Equal("PrepareScreen", OpenScreens());
        // Two Backs go from the prepare screen to the mission list and then to the main screen.
        Play.Lines("click Back", "click Back", "click Shipyard");
        Assert.Equal("ShipyardScreen", OpenScreens());
        // ShopBlock[0]/Upgrade is a path to the Upgrade button of the first shop block.
        Play.Lines("click ShopBlock[0]/Upgrade");
        Assert.Equal("UpgradeScreen", OpenScreens());
        Play.Lines("click Back", "click Back");
        Assert.Equal("Main", OpenScreens());
    }

    [Fact]
    public void BattleAndOpenWorldLoadTheGameScene()
    {
        var data = Play.NewPlayer();
        // Unlocking index 2 lets the Level3 button start mission 3, which is stored as index 2.
        data.missionData.missions[2].Unlock = true;
        Play.Lines("click Missions", "click Level3", "click Battle");
        Assert.Equal("Mission3", StoryMissionsManager.Instance.currentGameMission.name);
        Assert.Equal((2, GameMode.Missions), (data.currentMission, data.currentGameMode));

        Play.NewPlayer();
        Play.Lines("click OpenWorld");
        Assert.Equal(GameMode.OpenWorld, data.currentGameMode);
        Assert.All(OpenWorldMissionManager.Instance.questGivers, q => Assert.True(q.gameObject.activeSelf));
    }

    [Fact]
    public void PrepareScreenSellsAShipAndBattleNeedsAnOwnedOne()
    {
        var data = Play.NewPlayer();
        // 7999 is one gold short of the 8000 price of Ship2, which is ships[1].
        data.gold = 7999;
        var shown = Play.Lines("click Missions", "click Level1", "click Ship2", "show");
        Assert.Contains("Canvas/PrepareScreen/ShipPrice: 8000", shown);
        Assert.Contains("Canvas/PrepareScreen/Buy/", shown);
        Assert.DoesNotContain("Canvas/PrepareScreen/Battle/", shown);

        Play.Lines("click Buy");  // one gold short: refused
        Assert.Equal(7999, data.gold);
        Assert.False(data.shipData.ships[1].Unlock);

        data.gold = 8000;
        shown = Play.Lines("click Buy", "show");
        // Buying spends the whole 8000, unlocks the ship, selects it as the current ship and swaps
        // Buy for Battle.
        Assert.Equal(0, data.gold);
        Assert.True(data.shipData.ships[1].Unlock);
        Assert.Same(data.shipData.ships[1], data.currentPlayerShip);
        Assert.Contains("Canvas/PrepareScreen/Battle/", shown);
        Assert.DoesNotContain("Canvas/PrepareScreen/Buy/", shown);
    }

    [Fact]
    public void TutorPopupAfterAHireStopsTimeUntilClosed()
    {
        var data = Play.NewPlayer();
        data.gold = 3500;
        // 3500 gold is enough for the first hire through the Quartermaster screen.
        var shown = Play.Lines("click Missions", "click Level1", "click Quartermaster", "click Hire1", "show");
        Assert.Contains("Canvas/TutorPopup/TutorText: New Mate for the Crew!", shown);
        Assert.Equal(0, Time.timeScale);
        // While the popup is open it covers the other hire buttons, so a click on them is reported
        // and not performed.
        Assert.Contains("\"Hire2\" is under TutorPopup.", Play.Lines("click Hire2"));

        Play.Lines("click OK");
        Assert.False(MenuManager.instance.tutorPopup.gameObject.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }
}
