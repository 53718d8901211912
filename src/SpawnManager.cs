/*
 * Scene-wide spawner for the player ship, AI ships, sea beasts and treasure. Instances are created
 * from prefab lists set in the inspector. Each BotSpawn overload suits one game mode: it places
 * the unit at a spawn point and, for ships, registers it in GameManager.allGameShips and sets up
 * AI through InitAiShip. It may also add the unit to a mission's targets or to OpenWorldManager
 * and then calls the unit's Init. PlayerSpawn should run before mission bots of non-pirate teams,
 * because their AI waypoints reference GameManager's player ship.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;

public class SpawnManager : MonoBehaviour
{
    [Header("Pirates ships")]
    public List<GameObject> pirateShipsPrefabs;

    [Header("Royal ships")]
    public List<GameObject> royalShipsPrefabs;

    [Header("Sea beasts")]
    public List<GameObject> beastsPrefabs;

    [Header("Treasure prefab")]
    public GameObject treasurePrefab;

    private static SpawnManager _instance;

    /// <summary>
    /// Lazily falls back to a scene search when accessed before Awake has set the instance.
    /// </summary>
    public static SpawnManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SpawnManager>();
            }

            return _instance;
        }
    }

    private void Awake()
    {
        _instance = this;
    }

    private void Update()
    {

    }

    /// <summary>
    /// The mission must be a FindTreasureMission, because the cast throws otherwise. The treasure
    /// is both a mission target and the island area's treasure.
    /// </summary>
    public void TreasureSpawn(SpawnPoint spawnPoint, GameMission mission)
    {
        var treasureObj = Instantiate(treasurePrefab, spawnPoint.transform.position, Quaternion.identity);
        mission.AddToTargets(treasureObj.GetComponent<Treasure>());
        ((FindTreasureMission)mission).islandArea.treasure = treasureObj.GetComponent<Treasure>();
    }

    public void PlayerSpawn(SpawnPoint spawnPoint)
    {
        // Picks the pirate prefab whose ship name matches the player's current ship. First throws
        // if no prefab matches. The height is fixed at 114, and only x and z come from the spawn
        // point.
        var playerObj = Instantiate(pirateShipsPrefabs.First(x => x.GetComponent<GameShip>().shipName == DataContainer.instance.playerData.currentPlayerShip.shipName),
            new Vector3(spawnPoint.transform.position.x, 114, spawnPoint.transform.position.z),
            spawnPoint.transform.rotation);

        GameManager.Instance.playerShip = playerObj.GetComponent<GameShip>();
        // The player ship's stats are set with false, while AI ships use true in InitAiShip.
        playerObj.GetComponent<GameShip>().UnitStats.SetStats(GameManager.Instance.playerShip.shipName, false);
        playerObj.GetComponent<GameShip>().Init();
        GameManager.Instance.allGameShips.Add(playerObj.GetComponent<GameShip>());
        GameManager.Instance.playerShip = playerObj.GetComponent<GameShip>();
        // Points the scene's FollowCamera at the new ship.
        Object.FindObjectOfType<FollowCamera>().followTarget = playerObj.transform;

    }

    #region BOT_SPAWN

    /// <summary>
    /// Mission spawn. Sea beasts skip ship registration and AI setup, but every unit still gets
    /// Init at the end.
    /// </summary>
    public void BotSpawn(GameObject prefab, TeamType whoSpawn, SpawnPoint spawnPoint, bool isTarget, GameMission mission, bool isWait)
    {
        var botObj = Instantiate(prefab,
            new Vector3(spawnPoint.transform.position.x, 114, spawnPoint.transform.position.z),
            spawnPoint.transform.rotation);

        if (isTarget)
        {
            mission.AddToTargets(botObj.GetComponent<GameUnit>());
        }
        if (whoSpawn != TeamType.SeaBeast)
        {
            GameManager.Instance.allGameShips.Add(botObj.GetComponent<GameShip>());
            InitAiShip(botObj.GetComponent<GameShip>(), whoSpawn, isWait);
        }

        botObj.GetComponent<GameUnit>().Init();
    }

    /// <summary>
    /// Adds a StatePatternEnemy with an empty waypoint list when the ship lacks one. In Missions
    /// mode, police and traders get the player ship as a waypoint, which requires PlayerSpawn to
    /// have run. The armor bar is green for pirates and red for other teams.
    /// </summary>
    private void InitAiShip(GameShip ship, TeamType teamType, bool isWait)
    {
        if (ship.GetComponent<StatePatternEnemy>() == null)
        {
            ship.gameObject.AddComponent<StatePatternEnemy>();
            ship.gameObject.GetComponent<StatePatternEnemy>().wayPoints = new List<Transform>();
        }
        if (DataContainer.instance.playerData.currentGameMode == GameMode.Missions && teamType != TeamType.Pirates && teamType != TeamType.SeaBeast)
        {
            ship.gameObject.GetComponent<StatePatternEnemy>().wayPoints.Add(GameManager.Instance.playerShip.transform);
        }
        else
        {

        }
        ship.gameObject.GetComponent<StatePatternEnemy>().isWait = isWait;
        ship.gameObject.GetComponent<GameShip>().isAi = true;
        ship.gameObject.GetComponent<GameShip>().team = teamType;
        ship.GetComponent<GameShip>().ShipController.controlledByInput = false;
        ship.GetComponent<GameShip>().UnitStats.SetStats(ship.GetComponent<GameShip>().shipName, true);
        ship.GetComponent<GameShip>().ArmorIndicator.Init(ship.GetComponent<GameShip>().UnitStats.CurrentArmor, teamType == TeamType.Pirates ? Color.green : Color.red);
    }


    //spawn for open world mode
    public void BotSpawn(TeamType whoSpawn, SpawnPoint spawnPoint, bool isWait, bool useWaypoints = false)
    {
        // Open world spawn. The prefab is chosen at random from the list for the team.
        var botObj = Instantiate(GetRandomShip(whoSpawn),
            new Vector3(spawnPoint.transform.position.x, 114, spawnPoint.transform.position.z),
            spawnPoint.transform.rotation);

        if (whoSpawn != TeamType.SeaBeast)
        {
            InitAiShip(botObj.GetComponent<GameShip>(), whoSpawn, isWait);

            GameManager.Instance.allGameShips.Add(botObj.GetComponent<GameShip>());
        }

        // Units are tracked by OpenWorldManager only while the current mode is OpenWorld.
        if (DataContainer.instance.playerData.currentGameMode == GameMode.OpenWorld)
        {
            OpenWorldManager.Instance.AddToList(botObj.GetComponent<GameUnit>());
        }

        botObj.GetComponent<GameUnit>().Init();
        if (useWaypoints)
        {
            // Replaces the AI waypoint list with a copy of the open world waypoints after Init.
            botObj.GetComponent<StatePatternEnemy>().wayPoints = OpenWorldManager.Instance.waypoints.ToList();

        }
    }

    //spawn for sieging island
    public void BotSpawn(GameObject gameObj, SpawnPoint spawnPoint, GameMission mission)
    {
        // Siege spawn keeps the spawn point's own height and does not register the unit in
        // allGameShips or set up AI.
        var botObj = Instantiate(gameObj, spawnPoint.transform.position, spawnPoint.transform.rotation);
        mission.AddToTargets(botObj.GetComponent<GameUnit>());
        botObj.GetComponent<GameUnit>().Init();
    }

    //spawn for free mode
    public void BotSpawn(TeamType whoSpawn, SpawnPoint spawnPoint, OpenWorldMission mission, bool isWait, bool useWaypoints = false)
    {

        // Free mode spawn uses the spawn point position unchanged, without the fixed height.
        var botObj = Instantiate(GetRandomShip(whoSpawn),
            spawnPoint.transform.position,
            spawnPoint.transform.rotation);

        mission.AddToTargets(botObj.GetComponent<GameUnit>());

        if (whoSpawn != TeamType.SeaBeast)
        {
            InitAiShip(botObj.GetComponent<GameShip>(), whoSpawn, isWait);

            GameManager.Instance.allGameShips.Add(botObj.GetComponent<GameShip>());
        }

        botObj.GetComponent<GameUnit>().Init();
        if (whoSpawn != TeamType.SeaBeast)
        {
            // Ships spawned here get their map mark sprite from GameManager.mapMarks.
            botObj.GetComponent<GameShip>().mapMark.sprite = GameManager.Instance.mapMarks[5];
            if (useWaypoints)
            {
                botObj.GetComponent<StatePatternEnemy>().wayPoints = OpenWorldManager.Instance.waypoints.ToList();

            }
        }
    }



    public void TreasureSpawn(SpawnPoint spawnPoint, OpenWorldMission mission)
    {
        var treasureObj = Instantiate(treasurePrefab, spawnPoint.transform.position, Quaternion.identity);
        mission.AddToTargets(treasureObj.GetComponent<Treasure>());
    }

    /// <summary>
    /// Traders and police share the royal list. A team outside the four cases leaves the list null,
    /// and an empty list cannot be indexed. The upper bound of Random.Range for integers is
    /// exclusive, so every prefab can be chosen.
    /// </summary>
    private GameObject GetRandomShip(TeamType whoSpawn)
    {
        List<GameObject> listToSpawn = null;

        switch (whoSpawn)
        {
            case TeamType.Pirates:
                listToSpawn = pirateShipsPrefabs;
                break;
            case TeamType.Traders:
                listToSpawn = royalShipsPrefabs;
                break;
            case TeamType.Police:
                listToSpawn = royalShipsPrefabs;
                break;
            case TeamType.SeaBeast:
                listToSpawn = beastsPrefabs;
                break;
            default:
                break;
        }

        return listToSpawn[Random.Range(0, listToSpawn.Count)].gameObject;
    }
    #endregion
}
