/*
 * Open-world mission that spawns one bot of the chosen team at every configured spawn point. It
 * then attaches a callback to each registered target so that its activation counts toward
 * actionRequired.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class KillEnemyInConcretePlace : OpenWorldMission
{
    public SpawnPoint[] spawnPoints;
    public TeamType whoSpawn;
    public bool isWait;

    [ContextMenu("INIT")]
    public override void Init()
    {
        base.Init();

        for (int i = 0; i < spawnPoints.Length; i++)
        {
            // The number of bots equals spawnPoints.Length, but completion still depends only on
            // actionRequired.
            SpawnManager.Instance.BotSpawn(whoSpawn, spawnPoints[i], this, isWait);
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
        // The callback runs for any activated target, and only targets still in the list are
        // counted.
        Debug.Log(2);
        if (_targets.Contains(target))
        {
            Debug.Log(3);
            
            IncrementRequiredActions();
            _targets.Remove(target);
        }
    }
}
