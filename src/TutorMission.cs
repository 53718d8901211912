using UnityEngine;


public class TutorMission : GameMission
{
    public TextAsset xmlFile;

    /// <summary>
    /// This needs at least two beast prefabs and one shark spawn point. Pirates spawn waiting and
    /// are not targets. Every shark point gets beastsPrefabs[0] with no AI setup.
    /// </summary>
    public override void Init()
    {
        TutorManager.instance.Init(xmlFile);
        TutorManager.instance.ShowPopup();

        foreach (var spawner in listOfPirateSpawnPoints)
        {
            SpawnManager.Instance.BotSpawn(SpawnManager.Instance.pirateShipsPrefabs[Random.Range(0, SpawnManager.Instance.pirateShipsPrefabs.Count)], TeamType.Pirates, spawner, false, this, true);
        }

        foreach (var spawner in listOfSharkSpawnPoints)
        {
            var shark = Instantiate(SpawnManager.Instance.beastsPrefabs[0], spawner.transform.position, spawner.transform.rotation);
            shark.GetComponent<GameUnit>().Init();
        }

        // Index 0 is excluded here. Because the team passed is Pirates, this beast goes through
        // InitAiShip and must carry a GameShip.
        SpawnManager.Instance.BotSpawn(SpawnManager.Instance.beastsPrefabs[UnityEngine.Random.Range(1, SpawnManager.Instance.beastsPrefabs.Count)], TeamType.Pirates, listOfSharkSpawnPoints[0], false, this, false);

    }

    private void Update()
    {

    }

    public override void Win()
    {
        base.Win();
        TutorManager.instance.isComplete = true;
    }

    /// <summary>
    /// This does nothing, so unit events never trigger Win from this mission.
    /// </summary>
    public override void CheckWin(GameUnit unit)
    {

    }
}
