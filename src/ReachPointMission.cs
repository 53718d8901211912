/*
 * Story mission completed by reaching inspector-listed target points. Init fills _targets from the
 * list, spawns the units and then attaches the counting callback to every target, including any
 * added while spawning.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReachPointMission : GameMission
{
    public List<TargetPoint> targets;

    [ContextMenu("INIT")]
    public override void Init()
    {
        base.Init();

        InitTargetList();
        SpawnUnits();


        foreach (var item in _targets)
        {
            item.SetActivateCallback(CheckTarget);
        }

        
    }

    private void CheckTarget(ITarget target)
    {
        if (_targets.Contains(target))
        {
            IncrementRequiredActions();
            _targets.Remove(target);
        }
    }

    internal override void InitTargetList()
    {
        base.InitTargetList();
        // This replaces the list built by base.Init, so only the listed points are present before
        // SpawnUnits runs.
        _targets = new List<ITarget>();

        foreach (var item in targets)
        {
            _targets.Add(item);
        }
    }
}
