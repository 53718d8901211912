/*
 * Starts an open-world mission by activating one randomly chosen island area and having the spawn
 * manager place treasure at one of that area's points. It then attaches a callback to every
 * registered target, so each activation counts toward completion.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class FindTreaseInOpenSea : OpenWorldMission
{
    public IslandArea[] islandArea;
    [ContextMenu("INIT")]
    public override void Init()
    {
        base.Init();

        // Random.Range with int arguments excludes the upper bound, so the index runs from 0 to
        // Length-1, and an empty array throws.
        IslandArea prefab = islandArea[Random.Range(0, islandArea.Length)];
        prefab.gameObject.SetActive(true);
        SpawnManager.Instance.TreasureSpawn(prefab.treasureSpawnPoints[Random.Range(0, prefab.treasureSpawnPoints.Count)], this);

        InitTargetList();
    }

    internal void InitTargetList()
    {
        foreach (var item in _targets)
        {
            item.SetActivateCallback(CheckTarget);
        }
        // Reads the first entry, so at least one target must have been registered by this point.
        Debug.Log(_targets[0]);
    }

    private void CheckTarget(ITarget target)
    {
        // The target is removed once it is counted, so activating the same target again does not
        // count twice.
        if (_targets.Contains(target))
        {
            IncrementRequiredActions();
            _targets.Remove(target);
        }
    }
}
