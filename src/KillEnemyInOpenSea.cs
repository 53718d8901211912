/*
 * Open-world mission that spawns actionRequired bots at randomly chosen spawn points and counts
 * each activated target toward completion.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class KillEnemyInOpenSea : OpenWorldMission
{
    public SpawnPoint[] spawnPoints;
    public TeamType whoSpawn;
    public bool isWait;

    [ContextMenu("INIT")]
    public override void Init()
    {
        base.Init();

        // Exactly actionRequired bots are spawned, so activating all of them reaches the
        // completion count. Points are picked with replacement, so two bots may share one point.
        for (int i = 0; i < actionRequired; i++)
        {
            SpawnManager.Instance.BotSpawn(whoSpawn, spawnPoints[Random.Range(0, spawnPoints.Length)], this, isWait);
        }
        

        InitTargetList();
    }

    internal void InitTargetList()
    {
        foreach (var item in _targets)
        {
            item.SetActivateCallback(CheckTarget);
        }
    }

    private void CheckTarget(ITarget target)
    {
        Debug.Log(2);
        // Removing the target after counting stops a repeat activation from counting twice.
        if (_targets.Contains(target))
        {
            Debug.Log(3);

            IncrementRequiredActions();
            _targets.Remove(target);
        }
    }

    // Use this for initialization
    void Start()
    {
        
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
