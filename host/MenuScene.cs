/*
 * Builds the menu scene in code: a MenuManager, the main screen, the story mission list, the
 * prepare screen with ships, upgrades and crew, the shipyard, the upgrade screen, the profile with
 * bonus items and achievements, and the rating window. Every screen but the main one starts
 * inactive, and buttons switch between screens through menu.OpenScreen. Many lists are sized from
 * PlayerData, and several components find their entries by child or sibling index, so the order in
 * which children are created here matters as much as the objects themselves.
 */
using System.Collections.Generic;
using TalroDor.VSRATE;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The "Menu" scene: the objects, components and inspector references the menu's classes read.
/// </summary>
public static class MenuScene
{
    public static void Build(PlayerData data)
    {
        // As in the game scene, Panels is emptied before this scene's panels are made, since
        // Program.CoveredBy reads it.
        Panels.Clear();
        Container(data);
        Add<GM_Notifications>("Notifications", null);

        // The inactive root that holds the ShopBlock template, kept out of Program's object walk.
        var prefabs = Obj("Prefabs", null, false).transform;
        var canvas = Obj("Canvas").transform;
        var menu = Add<MenuManager>("MenuManager", null);
        menu.playerData = data;
        menu.bonusIcons = new[] { Spr("icon_armor"), Spr("icon_damage"), Spr("icon_reload"), Spr("icon_speed") };
        // gold is an array holding one label, the one on the canvas.
        menu.gold = new[] { Label("Gold", canvas) };

        // Main screen.
        var main = Add<MainScreen>("Main", canvas);
        menu.mainScreen = main;
        var missionsButton = Btn("Missions", main.transform);
        var openWorldButton = Btn("OpenWorld", main.transform, null, "OPEN WORLD");
        var shipyardButton = Btn("Shipyard", main.transform);
        // The same three buttons go both into MainScreen's non-public fields, through Set by name,
        // and into MenuManager's fields.
        Set(main, "_missionsButton", missionsButton);
        Set(main, "_openWorldButton", openWorldButton);
        Set(main, "_shipyardButton", shipyardButton);
        menu.missonsButton = missionsButton;
        menu.openWorldButton = openWorldButton;
        var profileButton = Btn("Profile", main.transform);
        // The rating button gets an empty label. Its Text is then found with includeInactive true
        // and stored, so the component can write into it.
        var showRating = Add<ButtonShowRatingWindows>(Btn("Rating", main.transform, null, "").gameObject);
        showRating.text = showRating.GetComponentInChildren<Text>(true);
        showRating.GetComponent<Button>().onClick.AddPersistentListener(showRating.OnClicked);

        // Story missions screen: one LevelButton per mission; the sibling index is the mission.
        var missions = Add<StoryMissionsScreen>("MissionsScreen", canvas, false);
        menu.missionsScreen = missions;
        var levels = Add<LevelButtonsList>("Levels", missions.transform);
        var prepare = Obj("PrepareScreen", canvas, false);
        // The prepare screen's object gets a plain Screen here; BuildPrepare adds PrepairScreen
        // and UpgradeMaster to the same object.
        var prepareScreen = Add<Screen>(prepare);
        menu.prepareScreen = prepareScreen;
        // One LevelButton per entry in missionData.missions, named Level1..LevelN; Levels holds
        // nothing else, so button i is sibling i. Every level button opens the same prepare
        // screen.
        for (int i = 0; i < data.missionData.missions.Length; i++)
        {
            var b = Btn("Level" + (i + 1), levels.transform, () => menu.OpenScreen(prepareScreen), "");
            Add<CanvasGroup>(b.gameObject);
            var level = Add<LevelButton>(b.gameObject);
            level.button = b;
            level.label = b.GetComponentInChildren<Text>(true);
        }
        Btn("Back", missions.transform, () => menu.OpenScreen(menu.mainScreen));

        // Prepare screen: ships, buy/battle, upgrades and crew.
        BuildPrepare(prepare, data, menu);

        // Shipyard: a ShopBlock per ship, made from the block under Prefabs.
        var shipyard = Add<Screen>("ShipyardScreen", canvas, false);
        menu.shipyardScreen = shipyard;
        // SelectShipMenu lives on the shipyard screen; Grid is where the ShopBlock clones go.
        var selectShip = Add<SelectShipMenu>(shipyard.gameObject);
        selectShip.grid = Obj("Grid", shipyard.transform).transform;
        // The template lives under the inactive Prefabs root. Its clones carry "(Clone)" in their
        // names, which Program.Name strips.
        selectShip.shopBlock = ShopBlockPrefab(prefabs);
        Btn("Back", shipyard.transform, () => menu.OpenScreen(menu.mainScreen));

        // Upgrade screen (from a shipyard block's Upgrade button).
        var upgrade = Add<Screen>("UpgradeScreen", canvas, false);
        menu.upgradeScreen = upgrade;
        // The same four rows as the prepare screen's upgrade block, made under this screen.
        UpgradeRows(upgrade.transform);
        Btn("Back", upgrade.transform, () => menu.OpenScreen(menu.shipyardScreen));

        // Profile: rank, bonus item slots and their shop, achievements.
        var profile = BuildProfile(canvas, data);
        // The profile opens by plain activation and closes through its own ProfileClose button.
        profileButton.onClick.AddPersistentListener(() => profile.SetActive(true));

        RatingWindow(canvas);

        var tutor = Panel(Add<TutorPopup>("TutorPopup", canvas, false));
        tutor.tutorText = Label("TutorText", tutor.transform);
        tutor.closeButton = Btn("OK", tutor.transform, () => tutor.gameObject.SetActive(false));
        menu.tutorPopup = tutor;

        // The loading panel is a bare object wrapped by Panel, holding only its LOADING... label.
        menu.loading = Panel(Obj("Loading", canvas, false).transform).gameObject;
        Label("Text", menu.loading.transform, "LOADING...");
    }

    static void BuildPrepare(GameObject prepare, PlayerData data, MenuManager menu)
    {
        // PrepairScreen and UpgradeMaster share the prepare object, and the screen reaches the
        // master through upgradeMaster.
        var screen = Add<PrepairScreen>(prepare);
        var master = Add<UpgradeMaster>(prepare);
        screen.upgradeMaster = master;

        // Ship buttons: child 1 marks the pick, child 2 shows the ship, child 3 its name.
        var ships = Obj("Ships", prepare.transform).transform;
        var buttons = new List<Button>();
        // One button per ship type in the data. Frame is made first, so it is child 0 and
        // Selected, Picture and Name land at indices 1, 2 and 3.
        for (int i = 0; i < data.shipData.ships.Length; i++)
        {
            var b = Add<Button>("Ship" + (i + 1), ships);
            Img("Frame", b.transform);
            Img("Selected", b.transform, false);
            Img("Picture", b.transform);
            Label("Name", b.transform);
            buttons.Add(b);
        }
        screen.shipButtons = buttons.ToArray();
        screen.shipAvatar = Img("ShipPicture", prepare.transform);
        screen.shipName = Label("ShipName", prepare.transform);
        screen.shipPrice = Label("ShipPrice", prepare.transform);
        screen.buyButton = Btn("Buy", prepare.transform);
        // Battle goes straight to menu.ToGame.
        screen.battleButton = Btn("Battle", prepare.transform, menu.ToGame);

        var block = Obj("UpgradeBlock", prepare.transform).transform;
        master.upgradeBlock = block.gameObject;
        // The rows built under the block are the very array the screen keeps.
        screen.upgradeItems = UpgradeRows(block);

        // Crew cards; each opens the hire popup for its type (UpgradeMaster wires them).
        var cards = new List<CrewMemberInfo>();
        // Four crew cards, each named after its type's ToString.
        foreach (var type in new[] { CrewData.ShipCrewMember.ShipCrewMemberType.Quartermaster, CrewData.ShipCrewMember.ShipCrewMemberType.Navigator,
                     CrewData.ShipCrewMember.ShipCrewMemberType.Boatswain, CrewData.ShipCrewMember.ShipCrewMemberType.Gunner })
        {
            // Each card carries its own Image and Button, so the card itself is the clickable
            // area.
            var card = Add<CrewMemberInfo>(type.ToString(), block);
            Add<Image>(card.gameObject);
            Add<Button>(card.gameObject);
            card.shipMemberType = type;
            card.avatar = Img("Avatar", card.transform);
            card.plus = Img("Plus", card.transform);
            card.iconBonus1 = Img("Icon1", card.transform);
            card.iconBonus2 = Img("Icon2", card.transform);
            card.memberName = Label("Name", card.transform);
            cards.Add(card);
        }
        master.crewMembers = cards.ToArray();

        // Back leads to the missions screen, not the main screen.
        Btn("Back", prepare.transform, () => menu.OpenScreen(menu.missionsScreen));

        // Hire popup: the first two children are not rows (BuyCrewMember skips them).
        var popup = Panel(Add<BuyCrewMemberPopup>("CrewPopup", prepare.transform, false));
        master.crewMemberPopup = popup;
        // CrewName and CrewClose are created before the rows, which makes them the two leading
        // children; Mate1..Mate3 follow at sibling indices 2 to 4.
        popup.nameMember = Label("CrewName", popup.transform);
        popup.cancelButton = Btn("CrewClose", popup.transform, () => popup.gameObject.SetActive(false), "CLOSE");
        var rows = new List<BuyCrewMember>();
        for (int i = 1; i <= 3; i++)
        {
            var row = Add<BuyCrewMember>("Mate" + i, popup.transform);
            row.avatar = Img("Avatar", row.transform);
            row.bonusText1 = Label("Bonus1", row.transform);
            row.bonusText2 = Label("Bonus2", row.transform);
            // The hire button's label is empty and serves as the price text.
            row.buyButton = Btn("Hire" + i, row.transform, null, "");
            row.price = row.buyButton.GetComponentInChildren<Text>(true);
            rows.Add(row);
        }
        popup.buyCrewMember = rows.ToArray();

    }

    /// <summary>One UpgradeItem row per stat; the buy button's label is the price.</summary>
    static UpgradeItem[] UpgradeRows(Transform parent)
    {
        // The rows come in the order armor, speed, damage, reload, with buttons named
        // UpgradeArmor, UpgradeSpeed, UpgradeDamage and UpgradeReload.
        var list = new List<UpgradeItem>();
        foreach (var (type, name) in new[] { (StatType.armor, "Armor"), (StatType.speed, "Speed"), (StatType.damage, "Damage"), (StatType.reloadTime, "Reload") })
        {
            var row = Add<UpgradeItem>(name, parent);
            row.type = type;
            row.stepValue = Label("Step", row.transform);
            row.slider = Img("Bar", row.transform);
            row.buyButton = Btn("Upgrade" + name, row.transform, null, "");
            row.price_label = row.buyButton.GetComponentInChildren<Text>(true);
            list.Add(row);
        }
        return list.ToArray();
    }

    static ShopBlock ShopBlockPrefab(Transform prefabs)
    {
        // Only one block is made, under Prefabs; SelectShipMenu holds it as the template for the
        // shipyard grid.
        var block = Add<ShopBlock>("ShopBlock", prefabs);
        block.shipImage = Img("Picture", block.transform);
        block.selectFrame = Img("Selected", block.transform, false);
        block.tankName = Label("Name", block.transform);
        var priceTag = Obj("PriceTag", block.transform).transform;
        block.priceText = Label("Price", priceTag);
        block.buyButton = Btn("Buy", block.transform);
        block.upgradeButton = Btn("Upgrade", block.transform);
        block.selectButton = Btn("Select", block.transform);
        return block;
    }

    static GameObject BuildProfile(Transform canvas, PlayerData data)
    {
        // The profile panel starts inactive; rank, experience text and bar come first.
        var profile = Panel(Add<ProfileScreen>("ProfileScreen", canvas, false));
        profile.rankName = Label("Rank", profile.transform);
        profile.expText = Label("Exp", profile.transform);
        profile.expSlider = Img("ExpBar", profile.transform);

        // Bonus item slots: the first child is a title, not a slot (BonusItemElem skips it).
        var slots = Obj("BonusSlots", profile.transform).transform;
        Label("Title", slots, "BONUS ITEMS");
        var elems = new List<BonusItemElem>();
        // One slot per bonus item in the data. With Title at index 0, BonusSlot i sits at sibling
        // index i.
        for (int i = 1; i <= data.bonusItemsData.bonusItems.Length; i++)
        {
            var slot = Add<BonusItemElem>("BonusSlot" + i, slots);
            slot.bonusItemImage = Img("Item", slot.transform);
            // The plus image is the image of a "+" button inside the slot.
            slot.plusImage = Btn("Bonus" + i, slot.transform, null, "+").GetComponent<Image>();
            slot.bonusText = Label("Value", slot.transform);
            elems.Add(slot);
        }
        profile.bonusItems = elems.ToArray();

        // Achievement rows: the sibling index is the achievement.
        var achievements = Obj("Achievements", profile.transform).transform;
        // The Achievements container holds only these rows, so row i-1 is achievement i-1.
        profile.achievementElems = new List<AchievementElem>();
        for (int i = 1; i <= data.achievemntsData.achievement.Length; i++)
        {
            var row = Add<AchievementElem>("Achievement" + i, achievements);
            row.nameText = Label("Name", row.transform);
            row.descriptionText = Label("Description", row.transform);
            row.progressText = Label("Progress", row.transform);
            row.unlockImage = Img("Unlocked", row.transform);
            profile.achievementElems.Add(row);
        }

        Btn("ProfileClose", profile.transform, () => profile.gameObject.SetActive(false), "CLOSE");

        // Bonus item shop: the rows' sibling index is the item.
        var shop = Panel(Add<BuyBonusItemsPopup>("BonusShop", profile.transform, false));
        profile.bonusItemsPopup = shop;
        // The rows get their own Items container, so the popup's other children do not shift their
        // sibling indices: BonusRow1 is index 0.
        var shopRows = Obj("Items", shop.transform).transform;
        var rows = new List<BuyBonusItemElem>();
        for (int i = 1; i <= data.bonusItemsData.bonusItems.Length; i++)
        {
            var row = Add<BuyBonusItemElem>("BonusRow" + i, shopRows);
            row.bonusItemImage = Img("Image", row.transform);
            row.bonusNameText = Label("Name", row.transform);
            row.bonusValueText = Label("Value", row.transform);
            row.buyButton = Btn("BuyBonus" + i, row.transform, null, "");
            row.price = row.buyButton.GetComponentInChildren<Text>(true);
            rows.Add(row);
        }
        shop.elems = rows.ToArray();
        Btn("BonusClose", shop.transform, () => shop.gameObject.SetActive(false), "CLOSE");

        return profile.gameObject;
    }

    /// <summary>
    /// The rating window and its manager (both scenes have one: the game's panels show it too).
    /// </summary>
    public static void RatingWindow(Transform canvas)
    {
        // The rating window is a Panel that starts inactive and sits under whichever canvas is
        // passed in.
        var window = Panel(Add<StarsManager>("RateWindow", canvas, false));
        var stars = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            // A for loop has one i for all its iterations. Copying it into n gives each star's
            // lambda its own value, so Star1 calls OnClicked(0) and Star5 OnClicked(4) instead of
            // every star seeing 5.
            int n = i;
            stars.Add(Btn("Star" + (i + 1), window.transform, () => window.OnClicked(n), "*").gameObject);
        }
        window.stars = stars.ToArray();
        var rateUs = Add<ButtonRateUs>(Btn("RateUs", window.transform, null, "RATE US").gameObject);
        rateUs.GetComponent<Button>().onClick.AddPersistentListener(rateUs.OnClikedRateUs);
        var email = Add<ButtonSendEmail>(Btn("Email", window.transform, null, "SEND EMAIL").gameObject);
        email.GetComponent<Button>().onClick.AddPersistentListener(email.OnClikedSendEmail);
        var close = Add<ButtonClose>(Btn("RateClose", window.transform, null, "CLOSE").gameObject);
        close.GetComponent<Button>().onClick.AddPersistentListener(close.OnClickedClose);

        // The manager is a separate canvas child and holds the window's GameObject.
        var manager = Add<RateUsManager>("RateUsManager", canvas);
        manager.rateUsWindow = window.gameObject;
    }
}
