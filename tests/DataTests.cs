/*
 * Exercises the game's menu progress through the Play helpers, which give each test a fresh player
 * with an empty data folder and the Menu scene loaded. Each test changes the shared PlayerData
 * directly or by clicking through screens with input lines, then checks both that data and the
 * lines printed by "show". The PlayerData object is one shared asset that later loads fill in
 * again, so references taken at the start stay valid across scene loads. Because that asset
 * outlives each test, tests that count things first reset the counts left by earlier tests.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The player's progress in the menu (gold spent, saves, profile, crew, upgrades,
/// shipyard, ranks and achievements) and the rating window.
/// </summary>
public class DataTests
{
    /// <summary>
    /// Finds a ship's stat entry by type; First throws if the ship has no stat of that type.
    /// </summary>
    static ShipStat Stat(ShipProps ship, StatType type) => ship.shipStats.First(s => s.statType == type);

    [Fact]
    public void QuitSavesAndTheNextStartRestoresProgress()
    {
        var data = Play.NewPlayer();
        var dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
        data.gold = 1500;
        // The first armor step costs 500, so 1500 gold becomes the 1000 checked after the reload.
        Play.Lines("click Shipyard", "click Upgrade", "click UpgradeArmor");
        // Set after the last click, so only the save on quit holds them.
        var mate = data.shipCrewData.shipCrewMembers[1].setup[2];
        mate.Unlock = mate.Current = true;
        data.bonusItemsData.bonusItems[3].Unlock = true;
        data.missionData.missions[1].Unlock = true;
        data.achievemntsData.achievement[7].AchievementUnlock = true;
        data.Exp = 300;
        // Each Exp assignment moves the rank at most one step, so the second assignment of the
        // same 300 lifts it from rank 1 to rank 2.
        data.Exp = 300; // two rank checks: rank 2
        Engine.Quit();
        Object.DestroyImmediate(DataContainer.instance);
        Engine.Quit(); // with the data container gone the save is kept, not emptied

        Play.NewPlayer(); // another player's start resets the shared data asset
        // Points the data folder back at the first player's, so the Menu load below reads that
        // player's save and not the empty one NewPlayer just made.
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        Play.Load("Menu");
        var shown = Play.Lines("click Profile", "show");

        Assert.Equal(1000, data.gold);
        Assert.Equal(300, data.Exp);
        Assert.Equal(1, Stat(data.shipData.ships[0], StatType.armor).UpgradeProgress);
        Assert.True(mate.Unlock && mate.Current);
        Assert.True(data.bonusItemsData.bonusItems[3].Unlock);
        Assert.True(data.missionData.missions[1].Unlock);
        // Only mission 1 was unlocked by hand, so the next mission must stay locked after the
        // load.
        Assert.False(data.missionData.missions[2].Unlock);
        Assert.True(data.achievemntsData.achievement[7].AchievementUnlock);
        Assert.Contains("Canvas/ProfileScreen/Rank: Swabbie", shown);
        // Exactly one of the 15 ranks is current, and it is the one reached by the two rank
        // checks.
        Assert.Equal(new[] { 2 }, Enumerable.Range(0, 15).Where(i => data.ranksData.ranks[i].IsCurrent));
    }

    [Fact]
    public void LeavingASceneSavesTheProgress()
    {
        var data = Play.NewPlayer();
        var hire = data.achievemntsData.achievement[3]; // HireAssistent
        // The count is reset because the achievement data is shared with earlier tests in this
        // process.
        hire.ActionAmount = 0;
        data.gold = 1000;
        Play.Lines("click Missions", "click Level1", "click Navigator", "click Hire1", "click OK", "click CrewClose", "click Battle");
        // Hiring alone leaves the count unchanged; it is 1 only once the Battle click has loaded
        // the game scene.
        Assert.Equal(1, hire.ActionAmount); // as the game scene loaded it
        Assert.NotNull(StoryMissionsManager.Instance.currentGameMission);

        Play.Load("Game", 0, GameMode.OpenWorld);
        var ship = GameManager.Instance.allGameShips.First(s => s.isAi);
        // Damage equal to the ship's current armor destroys it, which gives the player experience.
        ship.TakeDamage(GameManager.Instance.playerShip, ship.UnitStats.CurrentArmor);
        float exp = data.Exp;
        Assert.True(exp > 0);
        Play.Lines("click Pause", "click Menu");
        // Going back to the menu loads the save again, so an unchanged value shows the experience
        // was saved when the scene was left.
        Assert.Equal(exp, data.Exp);
    }

    [Fact]
    public void UnreadableSaveGivesTheDefaults()
    {
        var data = Play.NewPlayer();
        data.gold = 900;
        data.Exp = 300;
        data.missionData.missions[1].Unlock = true;
        data.shipData.ships[1].Unlock = true;
        data.bonusItemsData.bonusItems[0].Unlock = true;
        Stat(data.shipData.ships[0], StatType.speed).UpgradeProgress = 2;
        // The bytes are only there to make the save file unreadable.
        File.WriteAllBytes(Application.persistentDataPath + "/DeadlyPirates_v_0_1.dat", new byte[] { 7, 0, 255, 42, 13, 1, 99 });

        // The values set above were only in memory, so matching defaults after this load show the
        // unreadable save replaced them.
        Play.Load("Menu");

        Assert.Equal(0, data.gold);
        Assert.Equal(0, data.Exp);
        Assert.True(data.missionData.missions[0].Unlock);
        Assert.False(data.missionData.missions[1].Unlock);
        Assert.False(data.shipData.ships[1].Unlock);
        Assert.False(data.bonusItemsData.bonusItems[0].Unlock);
        Assert.Equal(0, Stat(data.shipData.ships[0], StatType.speed).UpgradeProgress);
        Assert.True(data.ranksData.ranks[0].IsCurrent);
        Assert.False(data.ranksData.ranks[1].IsCurrent);
    }

    [Fact]
    public void BonusItemIsBoughtInTheProfileShop()
    {
        var data = Play.NewPlayer();
        var items = data.bonusItemsData.bonusItems;
        data.gold = 3500;
        // Bonus3 costs more than the 3500 held, so neither gold nor the item changes.
        Play.Lines("click Profile", "click Bonus1", "click BuyBonus3"); // costs 4000: refused
        Assert.Equal(3500, data.gold);
        Assert.False(items[2].Unlock);

        // Bonus1 costs 3000 (3500 − 500); once bought, its buy button is no longer printed.
        var shown = Play.Lines("click BuyBonus1", "show");
        Assert.Equal(500, data.gold);
        Assert.True(items[0].Unlock);
        Assert.DoesNotContain("BuyBonus1", shown);
        Assert.Contains("Canvas/ProfileScreen/BonusSlots/BonusSlot1/Value: Armor +100", shown);
        Assert.Contains("Canvas/Gold: 500", shown);
    }

    [Fact]
    public void HiredCrewMemberBecomesCurrent()
    {
        var data = Play.NewPlayer();
        var setups = data.shipCrewData.shipCrewMembers[0].setup; // Quartermaster
        data.gold = 3500;
        // Hire3 costs 5000, more than the 3500 held, so it is refused.
        Play.Lines("click Missions", "click Level1", "click Quartermaster", "click Hire3"); // costs 5000: refused
        Assert.Equal(3500, data.gold);
        Assert.False(setups[2].Unlock);

        Play.Lines("click Hire1", "click OK");
        // Hire1 and Hire2 together cost exactly 3500, so a purchase that uses up all the gold is
        // still accepted.
        var shown = Play.Lines("click Hire2", "show"); // exact balance
        Assert.Equal(0, data.gold);
        Assert.True(setups[0].Unlock && setups[1].Unlock);
        // Only the crew member hired last is current, so hiring Hire2 clears Current on Hire1.
        Assert.Equal(new[] { false, true, false }, setups.Select(s => s.Current));
        Assert.Contains("Canvas/PrepareScreen/UpgradeBlock/Quartermaster/Name: QUARTERMASTER", shown);
        // No navigator is hired, so that name prints as empty.
        Assert.Contains("Canvas/PrepareScreen/UpgradeBlock/Navigator/Name: \n", shown);
    }

    [Fact]
    public void UpgradeRaisesTheStatAndThePriceUpToTheLastStep()
    {
        var data = Play.NewPlayer();
        var armor = Stat(data.shipData.ships[0], StatType.armor);
        data.gold = 2400;
        var shown = Play.Lines("click Shipyard", "click Upgrade", "click UpgradeArmor", "show");
        // The first step costs 500 (2400 − 1900), and the shown price of 750 makes each step 250
        // more than the one before.
        Assert.Equal(1900, data.gold);
        Assert.Equal(1, armor.UpgradeProgress);
        Assert.Contains("Canvas/UpgradeScreen/Armor/UpgradeArmor/Text: 750", shown);

        armor.UpgradeProgress = 4; // the last of the 5 steps
        // Gold is still 1900, so the last step, 500 + 4 × 250 = 1500, leaves 400.
        shown = Play.Lines("click Back", "click Upgrade", "click UpgradeArmor", "show");
        Assert.Equal(400, data.gold); // 500 + 4 * 250
        Assert.Equal(5, armor.UpgradeProgress);
        // At full progress the armor button is no longer printed.
        Assert.DoesNotContain("UpgradeArmor", shown);

        Play.Lines("click UpgradeSpeed"); // costs 500: refused
        Assert.Equal(400, data.gold);
        Assert.Equal(0, Stat(data.shipData.ships[0], StatType.speed).UpgradeProgress);
    }

    [Fact]
    public void BoughtShipBecomesCurrentAndOnlyOwnedShipsCanBeSelected()
    {
        var data = Play.NewPlayer();
        var ships = data.shipData.ships;
        data.gold = 7999;
        // 7999 is one below the 8000 price, so the purchase is refused.
        Play.Lines("click Shipyard", "click ShopBlock[1]/Buy"); // Crossbones costs 8000: refused
        Assert.Equal(7999, data.gold);
        Assert.False(ships[1].Unlock);

        data.gold = 8000;
        var shown = Play.Lines("click ShopBlock[1]/Buy", "show");
        Assert.Equal(0, data.gold);
        Assert.True(ships[1].Unlock);
        Assert.Same(ships[1], data.currentPlayerShip);
        // Owned ships are listed first, so after the purchase block 1 holds the starting ship,
        // which the select below switches back to.
        Assert.Contains("Canvas/ShipyardScreen/Grid/ShopBlock[0]/Name: Crossbones", shown); // owned ships go first

        Play.Lines("click ShopBlock[1]/Select");
        Assert.Same(ships[0], data.currentPlayerShip);
        // Selecting a ship the player does not own leaves the current ship unchanged.
        Play.Lines("click ShopBlock[2]/Select"); // El Tiburon is not owned
        Assert.Same(ships[0], data.currentPlayerShip);
    }

    [Fact]
    public void ExpMovesTheRankOneStepPerCheckAndAchievementsUnlockAtTheirCount()
    {
        var data = Play.NewPlayer();
        var ranks = data.ranksData.ranks;
        var achievements = data.achievemntsData.achievement;
        // Counts left over from earlier tests are cleared so the unlock thresholds start from
        // zero.
        foreach (var a in achievements) a.ActionAmount = 0; // counts of earlier tests in this process

        data.Exp = 300; // passes 100 and 250
        Assert.True(ranks[1].IsCurrent && !ranks[0].IsCurrent && !ranks[2].IsCurrent);
        Assert.False(achievements[0].AchievementUnlock);
        data.Exp = 300;
        Assert.True(ranks[2].IsCurrent && !ranks[1].IsCurrent);
        // The LvlUp achievement unlocks only on the second rank step.
        Assert.True(achievements[0].AchievementUnlock); // LvlUp

        var hire = achievements[3]; // HireAssistent, 4 required
        for (int i = 0; i < 3; i++) AchievemntsData.CheckAchievement(AchievementType.HireAssistent);
        Assert.False(hire.AchievementUnlock);
        AchievemntsData.CheckAchievement(AchievementType.HireAssistent);
        // Calls made after the unlock do not raise the count, so it stays at 4/4.
        AchievemntsData.CheckAchievement(AchievementType.HireAssistent); // no longer counted
        Assert.True(hire.AchievementUnlock);

        var shown = Play.Lines("click Profile", "show");
        Assert.Contains("Canvas/ProfileScreen/Achievements/Achievement4/Progress: 4/4", shown);
        Assert.Contains("Canvas/ProfileScreen/Achievements/Achievement5/Progress: 0/3", shown);
        Assert.Contains("Canvas/ProfileScreen/Rank: Swabbie", shown);
        // 450 is the experience needed for the rank after Swabbie.
        Assert.Contains("Canvas/ProfileScreen/Exp: 300/450", shown);
        // Rows are sorted by their place in the hierarchy, so index 3 is Achievement4.
        var rows = Object.FindObjectsOfType<AchievementElem>().OrderBy(r => r.transform.GetSiblingIndex()).ToArray();
        Assert.True(rows[3].unlockImage.gameObject.activeSelf);
        Assert.False(rows[4].unlockImage.gameObject.activeSelf);
    }

    [Fact]
    public void RatingWindowOpensTheStoreAndCloses()
    {
        Play.NewPlayer();
        var shown = Play.Lines("click Rating", "click RateUs", "show");
        // RateUs prints an open-URL line for the store page; no browser is opened.
        Assert.Contains("Open URL: market://details?id=game", shown);
        Assert.Contains("Canvas/RateWindow/RateClose/Text: CLOSE", shown);

        shown = Play.Lines("click RateClose", "show");
        // Closing removes the window from the printed hierarchy entirely.
        Assert.DoesNotContain("RateWindow", shown);
        Assert.Contains("Canvas/Main/Rating/Text: Show Rating Windows", shown);
    }
}
