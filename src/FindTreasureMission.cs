/*
 * Starts a story mission on one fixed island area by activating it, spawning treasure at a random
 * point of that area and spawning the configured units. It then hooks each registered target so
 * that its activation advances the mission count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class FindTreasureMission : GameMission
{
    public IslandArea islandArea;

    [ContextMenu("INIT")]
    public override void Init()
    {
        base.Init();
       

        islandArea.gameObject.SetActive(true);
        // Spawning runs before InitTargetList, so any target registered during spawning is already
        // in _targets when the callbacks are attached.
        SpawnManager.Instance.TreasureSpawn(islandArea.treasureSpawnPoints[Random.Range(0, islandArea.treasureSpawnPoints.Count)], this);
        SpawnUnits();
        InitTargetList();
    }

    internal override void InitTargetList()
    {
        foreach (var item in _targets)
        {
            item.SetActivateCallback(CheckTarget);
        }
        Debug.Log(_targets[0]);
    }

    private void CheckTarget(ITarget target)
    {
        // The target is removed after counting, so a repeat activation is ignored.
        if (_targets.Contains(target))
        {
            IncrementRequiredActions();
            _targets.Remove(target);
        }
    }
}
