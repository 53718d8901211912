/*
 * Keeps the open world stocked with police ships, trader ships and sea beasts. Init spawns the
 * player, turns on the pirate port, starts the mission manager, hides every port's armor indicator
 * and spawns police at each port spawn point. It also starts a coroutine that tops each group up
 * to its target count. Spawned units report back through AddToList, whose per-team lists are the
 * counts the coroutine compares against.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OpenWorldManager : MonoBehaviour
{
	public int policeInWorld;
	public int tradersInWorld;
	public int beastsInWorld;

	public SpawnPoint playerSpawnPoint;
	public List<SpawnPoint> policeSpawnPoints;
	public List<SpawnPoint> tradersSpawnPoints;
	public List<SpawnPoint> beastsSpawnPoints;

	private List<GameShip> _policeShips;
	private List<GameShip> _tradersShips;
	private List<Animal> _beasts;

	public PiratePort piratePort;

	private static OpenWorldManager _instance;
	public Transform[] waypoints;

	public static OpenWorldManager Instance
	{
		get
		{
			// Falls back to a scene search when accessed before this object's Awake has run.
			if (_instance == null) _instance = FindObjectOfType<OpenWorldManager>();
			return _instance;
		}
	}

	void Start()
	{
	}

	void Awake()
	{
		_instance = this;
		// Lists are created in Awake, so AddToList works even for units spawned before Init.
		_policeShips = new List<GameShip>();
		_tradersShips = new List<GameShip>();
		_beasts = new List<Animal>();
	}

	public void Init()
	{
		StartCoroutine(CheckUnitsInTheWorld());
		SpawnManager.Instance.PlayerSpawn(playerSpawnPoint);
		piratePort.gameObject.SetActive(true);
		OpenWorldMissionManager.Instance.Init();
		if (GameManager.Instance != null) GameManager.Instance.ShowPopupInfo("Good Day to make for the open Sea!", Color.white, false);
		var ports = FindObjectsOfType<GamePort>();
		foreach (var gamePort in ports)
		{
			gamePort.armorIndicator.gameObject.SetActive(false);
			foreach (var spawnPoint in gamePort.spawnPoints) SpawnManager.Instance.BotSpawn(TeamType.Police, spawnPoint, true, false);
		}
	}

	public void AddToList(GameUnit unit)
	{
		switch (unit.team)
		{
			case TeamType.Pirates:
				break;
			case TeamType.Traders:
				// The cast throws if a unit with this team is not a GameShip.
				_tradersShips.Add((GameShip) unit);
				break;
			case TeamType.Police:
				_policeShips.Add((GameShip) unit);
				break;
			case TeamType.SeaBeast:
				_beasts.Add((Animal) unit);
				break;
		}
	}

	IEnumerator CheckUnitsInTheWorld()
	{
		while (true)
		{
			yield return new WaitForSeconds(2f);
			// This inner loop never ends, so the two-second wait runs only once. After that, each
			// pass spawns at most one unit per group, about every 0.6 seconds.
			while (true)
			{
				if (_policeShips.Count < policeInWorld)
					SpawnManager.Instance.BotSpawn(TeamType.Police,
						policeSpawnPoints[Random.Range(0, policeSpawnPoints.Count)], false, true);
				yield return new WaitForSeconds(.3f);
				if (_tradersShips.Count < tradersInWorld)
					SpawnManager.Instance.BotSpawn(TeamType.Traders,
						tradersSpawnPoints[Random.Range(0, tradersSpawnPoints.Count)], false, true);
				yield return new WaitForSeconds(.3f);
				if (_beasts.Count < beastsInWorld)
					SpawnManager.Instance.BotSpawn(TeamType.SeaBeast,
						beastsSpawnPoints[Random.Range(0, beastsSpawnPoints.Count)], false, false);
			}
		}
	}
}
