/*
 * Builds the game scene entirely in code. It makes the managers, the camera pair and the HUD with
 * its popup panels, then the prefab ships, beast and treasure under an inactive root, then the
 * port and islands, and last the story missions and the open sea. Each step hands later steps the
 * references they need: the spawner's prefab lists are filled before the missions pick prefabs
 * from them, and the GUI's sail button exists before the tutorial missions take it. Every world
 * object is placed through At on the plane y = Sea, so only x and z are chosen per object.
 */
using System.Collections.Generic;
using DigitalRuby.RainMaker;
using MarchingBytes;
using UnityEngine;
using UnityEngine.UI;
using Warships;
using static Build;

/// <summary>
/// The "Game" scene: the objects, components and inspector references the game's classes read.
/// The sea is the plane y = 114 (SpawnManager puts ships there); the player starts at the origin
/// heading +z.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Every world position goes through At, so changing this value moves ships, ports, islands,
    /// spawn points and the map camera together.
    /// </summary>
    const float Sea = 114f;

    /// <summary>
    /// Lifts a flat map coordinate onto the sea plane: At(150, 150) gives (150, 114, 150).
    /// </summary>
    static Vector3 At(float x, float z) { return new Vector3(x, Sea, z); }

    public static void Build(PlayerData data)
    {
        // Panels is emptied before any panel of this scene is made; Program.CoveredBy checks
        // membership in it when deciding whether a control is covered.
        Panels.Clear();
        Container(data);

        var game = Add<GameManager>("GameManager", null);
        game.mapMarks = new[] { Spr("mark_pirates"), Spr("mark_police"), Spr("mark_traders"), Spr("mark_beast"), Spr("mark_player"), Spr("mark_quest") };
        game.exlosionSnd = Add<AudioSource>(game.gameObject);

        var camera = Add<Camera>("Main Camera", null);
        Add<FollowCamera>(camera.gameObject);
        game.mainCamera = camera;

        var map = Add<MapCanvasController>("Map", null);
        var mapCamera = Add<Camera>("MapCamera", null);
        // The map camera sits 300 units above the sea, at y = 414, and FollowShip is given the
        // map's transform as its target.
        mapCamera.transform.position = new Vector3(0, Sea + 300, 0);
        Add<FollowShip>(mapCamera.gameObject).target = map.transform;

        // The GUI must exist before BuildStoryMissions runs, because that method hands
        // gui.sailUpButton to both tutorial missions.
        var gui = BuildGui(game);

        var audio = Add<AudioManager>("Audio", null);
        audio.storm = Add<AudioSource>(audio.gameObject);
        var weather = Add<SetWeatherOnLevel>("Weather", null);
        // The rain object is made as a child of the weather object and is stored through Set by
        // field name, not by a direct field write.
        Set(weather, "rain", Add<RainScript>("Rain", weather.transform));
        weather.stormPeriod = 60;
        weather.stormDuration = 20;
        Add<EasyObjectPool>("Pool", null);

        // Prefabs: under an inactive root, so they get no messages and are not found.
        var prefabs = Obj("Prefabs", null, false).transform;
        // The spawner's prefab lists are filled here and read by index in BuildStoryMissions, so
        // they must be complete before that call.
        var spawner = Add<SpawnManager>("SpawnManager", null);
        spawner.pirateShipsPrefabs = new List<GameObject>();
        spawner.royalShipsPrefabs = new List<GameObject>();
        // Each ship type in the data gives two prefabs with the same shipName, a pirate one and a
        // "Royal " one, so index i in both lists is the same hull. Mission 4 reads royal indices 0
        // and 1, so the data needs at least two ship types.
        foreach (var ship in data.shipData.ships)
        {
            spawner.pirateShipsPrefabs.Add(Ship(ship.shipName, ship.shipName, prefabs).gameObject);
            spawner.royalShipsPrefabs.Add(Ship("Royal " + ship.shipName, ship.shipName, prefabs).gameObject);
        }
        // The beast list always holds exactly one prefab, which mission 7 reads as index 0.
        spawner.beastsPrefabs = new List<GameObject> { Beast(prefabs) };
        spawner.treasurePrefab = TreasurePrefab(prefabs);

        // The world: the enemy port, the pirate port, islands.
        var port = Port("Port", At(150, 150));
        // Island returns each island inactive; Island1 is both the story treasure island and, with
        // Island2, one of the open-sea treasure quest's islands.
        var island1 = Island("Island1", At(80, -120));
        var island2 = Island("Island2", At(-90, -160));
        // One spawn point at the origin is shared by every story mission and by the open world.
        var playerSpawn = Point<SpawnPoint>("PlayerSpawn", null, At(0, 0));

        // Missions are built before the open sea, but the two calls share only playerSpawn and
        // island1.
        BuildStoryMissions(data, gui, playerSpawn, port, island1, spawner);
        BuildOpenWorld(playerSpawn, island1, island2);
    }

    /// <summary>
    /// Builds the HUD, the pause, win and lose panels, the pirate port shop and the stock labels
    /// under one Canvas, and wires them into GuiManager and GameManager. It returns the GuiManager
    /// so the missions can take its buttons.
    /// </summary>
    static GuiManager BuildGui(GameManager game)
    {
        var canvas = Obj("Canvas").transform;
        var gui = Add<GuiManager>(canvas.gameObject);

        var hud = Obj("HUD", canvas).transform;
        gui.fireButton = Btn("Fire", hud);
        gui.sailUpButton = Btn("SailUp", hud, null, "SAIL UP");
        gui.sailDownButton = Btn("SailDown", hud, null, "SAIL DOWN");
        gui.pauseButton = Btn("Pause", hud);
        gui.cdImage = Img("Reload", hud);
        var armor = Add<IngameTankInfo>("Armor", hud);
        armor.fill = Img("Bar", armor.transform);
        Add<RCC_UISteeringWheelController>("Wheel", hud);
        Add<UIDragController>("DragArea", hud);

        var popup = Add<PopupInfo>("PopupInfo", canvas, false);
        popup.label = Label("Text", popup.transform);
        popup.show_time = 3;
        popup.flash_time = 1;
        game.popupInfo = popup;

        // Each popup is made inactive, wrapped by Panel and added after HUD, so it is a later
        // sibling of HUD under the Canvas; while active it covers the HUD controls for
        // Program.CoveredBy.
        var pause = Panel(Add<PopupPanel>("PausePanel", canvas, false));
        gui.pausePanel = pause;
        gui.pauseMissionText = Label("MissionText", pause.transform);
        pause.buttonResume = Btn("Resume", pause.transform);
        pause.buttonRestart = Btn("Restart", pause.transform);
        pause.buttonMenu = Btn("Menu", pause.transform);

        var win = Panel(Add<PopupPanel>("WinPanel", canvas, false));
        gui.winPanel = win;
        Label("Title", win.transform, "VICTORY!");
        gui.reward = Label("Reward", win.transform);
        // WinScreen lives on the win panel's own object, next to its PopupPanel.
        var winScreen = Add<WinScreen>(win.gameObject);
        winScreen.doubleRewardButton = Btn("DoubleReward", win.transform, null, "DOUBLE REWARD");
        win.buttonNext = Btn("Next", win.transform);
        // The Next button is one object held in two places: the win panel's buttonNext and
        // GuiManager's nextButton.
        gui.nextButton = win.buttonNext;
        win.buttonRestart = Btn("Restart", win.transform);
        win.buttonMenu = Btn("Menu", win.transform);
        win.buttonRateUs = Btn("Rate", win.transform, null, "RATE US");

        var lose = Panel(Add<PopupPanel>("LosePanel", canvas, false));
        gui.losePanel = lose;
        Label("Title", lose.transform, "DEFEAT!");
        lose.buttonRestart = Btn("Restart", lose.transform);
        lose.buttonMenu = Btn("Menu", lose.transform);

        // The pirate port's shop: one button per consumable, one unit a click.
        var shop = Panel(Obj("Shop", canvas, false).transform);
        gui.shopPopup = shop.gameObject;
        gui.shopGold = Label("ShopGold", shop);
        // There is one button per enum value, so a new consumable type gets its button with no
        // change here; the copy t gives each lambda its own value.
        foreach (ConsumableItemsTypes type in System.Enum.GetValues(typeof(ConsumableItemsTypes)))
        {
            var t = type;
            // ConsumbleItemsManager.Instance is read when the button is clicked, not now, so
            // creating the manager only below does no harm.
            Btn("Buy" + t, shop, () => ConsumbleItemsManager.Instance.Buy(t), "BUY " + t.ToString().ToUpperInvariant());
        }
        gui.shopClose = Btn("ShopClose", shop, null, "CLOSE");

        // The stocks, shown on the HUD.
        var items = Add<ConsumbleItemsManager>("ConsumableItems", null);
        items.foodText = Label("Food", hud);
        items.powderText = Label("Powder", hud);
        items.cannonballsText = Label("Cannonballs", hud);

        // The same rating window as the menu is built under this canvas, after all the game
        // panels.
        MenuScene.RatingWindow(canvas);
        return gui;
    }

    /// <summary>
    /// The story missions, one object per mission in the mission data's order.
    /// </summary>
    static void BuildStoryMissions(PlayerData data, GuiManager gui, SpawnPoint playerSpawn, GamePort port, IslandArea island, SpawnManager spawner)
    {
        // Each mission is an inactive child of this manager; the order in which missions are added
        // to the list is the order written into manager.missions. The arrow also starts inactive.
        var manager = Add<StoryMissionsManager>("StoryMissions", null);
        manager.arrow = Obj("Arrow", manager.transform, false);
        var list = new List<GameMission>();

        // 1: the tutorial's first steps: sails, a look around, the helm, then sail to a point.
        var sailing = Mission<TutorMission>("Mission1", manager, playerSpawn, "Learn to sail!", 1000);
        sailing.sails = gui.sailUpButton;
        sailing.point = Obj("Point", sailing.transform, false);
        sailing.point.transform.position = At(-36, 74);
        list.Add(sailing);

        // 2: the tutorial's first fight, against a schooner that lies in the scene.
        var fight = Mission<TutorMission>("Mission2", manager, playerSpawn, "Sink the schooner!", 1500);
        fight.sails = gui.sailUpButton;
        // The schooner is a live ship, not a prefab. It uses the first ship type in the data and,
        // as a child of the inactive mission, stays inactive until that mission's object is
        // activated.
        var schooner = Ship("Schooner", data.shipData.ships[0].shipName, fight.transform);
        schooner.transform.position = At(14, 0);
        schooner.team = TeamType.Traders;
        fight.enemyShip = Add<StatePatternEnemy>(schooner.gameObject);
        list.Add(fight);

        // 3: reach two points.
        var reach = Mission<ReachPointMission>("Mission3", manager, playerSpawn, "Sail to both bays!", 2000);
        // The two bays sit at (0, 114, 100) and (-60, 114, 160).
        reach.targets = new List<TargetPoint> { Trigger<TargetPoint>("BayA", reach.transform, At(0, 100)), Trigger<TargetPoint>("BayB", reach.transform, At(-60, 160)) };
        // The goal count is taken from the list, here 2, so adding a bay raises it with no other
        // change.
        reach.actionRequired = reach.targets.Count;
        list.Add(reach);

        // 4: sink the navy ships that wait ahead.
        var killAll = Mission<KillAllMission>("Mission4", manager, playerSpawn, "Sink the navy patrol!", 2500);
        killAll.targets = new List<GameUnit>();
        // Two navy ships from royal prefabs 0 and 1, at (-60, 114, 140) and (60, 114, 140), both
        // on the Police team.
        killAll.unitsForSpawn = new[]
        {
            Unit(spawner.royalShipsPrefabs[0], TeamType.Police, Point<SpawnPoint>("Enemy1", killAll.transform, At(-60, 140))),
            Unit(spawner.royalShipsPrefabs[1], TeamType.Police, Point<SpawnPoint>("Enemy2", killAll.transform, At(60, 140))),
        };
        // The count comes from the spawn list, here 2: one action per ship.
        killAll.actionRequired = killAll.unitsForSpawn.Length;
        list.Add(killAll);

        // 5: find the treasure on the island.
        var treasure = Mission<FindTreasureMission>("Mission5", manager, playerSpawn, "Find the buried treasure!", 3000);
        // Only Island1, the island passed in from Build, holds this treasure.
        treasure.islandArea = island;
        list.Add(treasure);

        // 6: destroy the port.
        var raid = Mission<DestroyPortMission>("Mission6", manager, playerSpawn, "Destroy the navy port!", 4000);
        // The port built in Build is this mission's only target.
        raid.targets = new List<GameUnit> { port };
        list.Add(raid);

        // 7: slay the sea beast.
        var beast = Mission<KillSeaBeastMission>("Mission7", manager, playerSpawn, "Slay the sea beast!", 5000);
        beast.targets = new List<GameUnit>();
        // The beast spawns at (0, 114, 100), the same spot as BayA in mission 3.
        beast.unitsForSpawn = new[] { Unit(spawner.beastsPrefabs[0], TeamType.SeaBeast, Point<SpawnPoint>("BeastSpawn", beast.transform, At(0, 100))) };
        beast.actionRequired = 1;
        list.Add(beast);

        // The array order is the mission order: index 0 is Mission1.
        manager.missions = list.ToArray();
    }

    /// <summary>
    /// Creates a mission of type T as an inactive child of the manager and fills the fields every
    /// mission shares. unitsForSpawn starts as an empty array, so missions that spawn nothing never
    /// hold null; missions with spawns replace it.
    /// </summary>
    static T Mission<T>(string name, StoryMissionsManager manager, SpawnPoint playerSpawn, string description, float reward) where T : GameMission
    {
        var mission = Add<T>(name, manager.transform, false);
        mission.description = description;
        mission.reward = reward;
        mission.playerSpawnPoint = playerSpawn;
        mission.unitsForSpawn = new MissionSpawnUnits[0];
        return mission;
    }

    /// <summary>
    /// Every spawn entry made here is marked both isTarget and isWaiting, with no per-unit choice.
    /// </summary>
    static MissionSpawnUnits Unit(GameObject prefab, TeamType team, SpawnPoint where)
    {
        return new MissionSpawnUnits { prefab = prefab, team = team, whereSpawn = where, isTarget = true, isWaiting = true };
    }

    /// <summary>
    /// The open sea: spawn points, waypoints, the pirate port, quest givers and their missions.
    /// </summary>
    static void BuildOpenWorld(SpawnPoint playerSpawn, IslandArea island1, IslandArea island2)
    {
        // The open sea holds 4 police, 2 traders and 1 beast at a time. Police spawn at the two +z
        // corners (±300, 300), traders at the two -z corners, and the beast at (0, 114, 400).
        var world = Add<OpenWorldManager>("OpenWorld", null);
        world.policeInWorld = 4;
        world.tradersInWorld = 2;
        world.beastsInWorld = 1;
        world.playerSpawnPoint = playerSpawn;
        world.policeSpawnPoints = new List<SpawnPoint> { Point<SpawnPoint>("PoliceSpawn1", world.transform, At(300, 300)), Point<SpawnPoint>("PoliceSpawn2", world.transform, At(-300, 300)) };
        world.tradersSpawnPoints = new List<SpawnPoint> { Point<SpawnPoint>("TraderSpawn1", world.transform, At(300, -300)), Point<SpawnPoint>("TraderSpawn2", world.transform, At(-300, -300)) };
        world.beastsSpawnPoints = new List<SpawnPoint> { Point<SpawnPoint>("BeastSpawn1", world.transform, At(0, 400)) };
        // Four waypoints on a square of half-side 250, in the order (+,+), (-,+), (-,-), (+,-), so
        // going through them in sequence circles the origin.
        world.waypoints = new[]
        {
            Point<Waypoint>("Waypoint1", world.transform, At(250, 250)).transform, Point<Waypoint>("Waypoint2", world.transform, At(-250, 250)).transform,
            Point<Waypoint>("Waypoint3", world.transform, At(-250, -250)).transform, Point<Waypoint>("Waypoint4", world.transform, At(250, -250)).transform,
        };
        // The pirate port sits at (-100, 114, 40) and starts inactive.
        world.piratePort = Trigger<PiratePort>("PiratePort", null, At(-100, 40));
        world.piratePort.gameObject.SetActive(false);

        var quests = Add<OpenWorldMissionManager>("Quests", null);
        var givers = new List<QuestGiver>();
        var missions = new List<OpenWorldMission>();

        // Each quest is an inactive child of the quest manager, and its giver is added right after
        // it, so index i of questGivers and index i of missions always belong to the same quest.
        var traders = Add<KillEnemyInOpenSea>("SinkTraders", quests.transform, false);
        traders.description = "Sink two merchant ships!";
        traders.reward = 1500;
        traders.whoSpawn = TeamType.Traders;
        traders.spawnPoints = new[] { Point<SpawnPoint>("TradersAt1", traders.transform, At(120, 60)), Point<SpawnPoint>("TradersAt2", traders.transform, At(140, 20)) };
        // Set to 2 directly, the same number as its two spawn points, but not tied to that count
        // as in the patrol below.
        traders.actionRequired = 2;
        givers.Add(Trigger<QuestGiver>("Quest1", quests.transform, At(40, 40)));
        missions.Add(traders);

        var patrol = Add<KillEnemyInConcretePlace>("SinkPatrol", quests.transform, false);
        patrol.description = "Sink the patrol at the reef!";
        patrol.reward = 2500;
        patrol.whoSpawn = TeamType.Police;
        patrol.isWait = true;
        patrol.spawnPoints = new[] { Point<SpawnPoint>("PatrolAt1", patrol.transform, At(-120, 140)), Point<SpawnPoint>("PatrolAt2", patrol.transform, At(-150, 120)) };
        // Here the count follows the spawn list, giving 2.
        patrol.actionRequired = patrol.spawnPoints.Length;
        givers.Add(Trigger<QuestGiver>("Quest2", quests.transform, At(-40, 40)));
        missions.Add(patrol);

        var hunt = Add<FindTreaseInOpenSea>("TreasureHunt", quests.transform, false);
        hunt.description = "Find the treasure on the islands!";
        hunt.reward = 2000;
        hunt.islandArea = new[] { island1, island2 };
        givers.Add(Trigger<QuestGiver>("Quest3", quests.transform, At(0, -50)));
        missions.Add(hunt);

        // All three givers start inactive; none is reachable until something activates it.
        foreach (var giver in givers) giver.gameObject.SetActive(false);
        quests.questGivers = givers.ToArray();
        quests.missions = missions.ToArray();
    }

    // ---- things of the world ----

    /// <summary>
    /// A ship: GameShip, its stats, controller, body and collider, and the children the ship code
    /// reads; the cannons face out of both broadsides.
    /// </summary>
    static GameShip Ship(string name, string shipName, Transform parent)
    {
        var go = Obj(name, parent);
        // name is the object's name and shipName the data key, so a pirate and a "Royal " prefab
        // differ in object name but share stats.
        var ship = Add<GameShip>(go);
        ship.shipName = shipName;
        Add<GameShipStats>(go);
        Add<ShipController>(go);
        Add<Rigidbody>(go);
        Add<BoxCollider>(go);
        Add<Boat>("Hull", go.transform);
        Add<ShipTilt>("Tilt", go.transform);
        Add<ShipTrail>("Trail", go.transform);
        ArmorBar(go.transform);
        ship.mapMark = Add<SpriteRenderer>("MapMark", go.transform);
        Add<MapMark>(ship.mapMark.gameObject);
        // Both broadside highlights start inactive, in the order left, then right.
        ship.attackHighlight = new[] { Obj("LeftHighlight", go.transform, false), Obj("RightHighlight", go.transform, false) };
        // Four cannons. side -1 is the left and +1 the right; i picks the bow (z = 2) or the stern
        // (z = -2). For example CannonLeft1 sits at (-2, 1, 2) turned -90° about y, so its forward
        // +z points along -x, out of the left side; CannonRight2 sits at (2, 1, -2) facing +x.
        foreach (var side in new[] { -1, 1 })
        {
            for (int i = 0; i < 2; i++)
            {
                var cannon = Add<Cannon>((side < 0 ? "CannonLeft" : "CannonRight") + (i + 1), go.transform);
                cannon.transform.localPosition = new Vector3(side * 2f, 1f, i == 0 ? 2f : -2f);
                cannon.transform.localRotation = Quaternion.Euler(0, side * 90f, 0);
            }
        }
        return ship;
    }

    /// <summary>The armor bar over a unit.</summary>
    static void ArmorBar(Transform unit)
    {
        // The armor bar is a child of the unit, with its Fill image below it.
        var bar = Add<ArmorIndicator>("ArmorBar", unit);
        bar.fill = Img("Fill", bar.transform);
    }

    /// <summary>
    /// The kraken prefab: an Animal with a sphere collider and an armor bar, returned as the
    /// GameObject that the spawner's beast list holds.
    /// </summary>
    static GameObject Beast(Transform parent)
    {
        var beast = Add<Animal>("Kraken", parent);
        Add<SphereCollider>(beast.gameObject);
        ArmorBar(beast.transform);
        return beast.gameObject;
    }

    /// <summary>A treasure hidden until the player comes near (Treasure turns on its collider).</summary>
    static GameObject TreasurePrefab(Transform parent)
    {
        var treasure = Trigger<Treasure>("Treasure", parent, Vector3.zero);
        // With its collider disabled, Program.Trigger reports the treasure as "can't be reached
        // yet" until the collider is enabled again.
        treasure.GetComponent<Collider>().enabled = false;
        // The chest visual starts inactive.
        treasure._visual = Obj("Chest", treasure.transform, false);
        return treasure.gameObject;
    }

    /// <summary>A navy port: its buildings take the hits, its spawn points hold the guard.</summary>
    static GamePort Port(string name, Vector3 position)
    {
        // Everything is offset from the port's own position. With Port at (150, 114, 150), the
        // Fort sits at (144, 114, 150), the Warehouse at (156, 114, 150), Guard1 at (120, 114,
        // 120) and Guard2 at (180, 114, 120).
        var port = Point<GamePort>(name, null, position);
        ArmorBar(port.transform);
        Point<GameGroundBuilding>("Fort", port.transform, position + new Vector3(-6, 0, 0));
        Point<GameGroundBuilding>("Warehouse", port.transform, position + new Vector3(6, 0, 0));
        port.spawnPoints = new[] { Point<SpawnPoint>("Guard1", port.transform, position + new Vector3(-30, 0, -30)), Point<SpawnPoint>("Guard2", port.transform, position + new Vector3(30, 0, -30)) };
        return port;
    }

    static IslandArea Island(string name, Vector3 position)
    {
        var island = Point<IslandArea>(name, null, position);
        // Two treasure spots 15 units either side of the island; for Island1 at (80, 114, -120)
        // they are (65, 114, -120) and (95, 114, -120).
        island.treasureSpawnPoints = new List<SpawnPoint>
        {
            Point<SpawnPoint>("Beach1", island.transform, position + new Vector3(-15, 0, 0)),
            Point<SpawnPoint>("Beach2", island.transform, position + new Vector3(15, 0, 0)),
        };
        // Islands are returned inactive, with their treasure points inside them.
        island.gameObject.SetActive(false);
        return island;
    }

    static T Point<T>(string name, Transform parent, Vector3 position) where T : Component
    {
        // Places a named object at a world position and adds T to it; returning T lets callers set
        // its fields at once.
        return Obj(name, parent, position).AddComponent<T>();
    }

    /// <summary>An object with a trigger collider, where the player's ship enters and leaves.</summary>
    static T Trigger<T>(string name, Transform parent, Vector3 position) where T : Component
    {
        // The sphere collider sits on the object itself, where Program.Trigger looks first.
        var t = Point<T>(name, parent, position);
        Add<SphereCollider>(t.gameObject);
        return t;
    }
}
