/*
 * Story mission whose targets include GameUnits from an inspector list. Init spawns the configured
 * units, copies the list into _targets, shows armor indicators on ports, initialises every unit
 * and counts each activation.
 */
using System.Collections.Generic;
using UnityEngine;

public class KillOrDestroyMission : GameMission
{
    public List<GameUnit> targets;

    [ContextMenu("INIT")]
    public override void Init()
    {
        base.Init();
        // The list is started empty again after base.Init, and units added by SpawnUnits below
        // still land in it.
        _targets = new List<ITarget>();

        SpawnUnits();
        InitTargetList();
    }

    internal override void InitTargetList()
    {
        foreach (var item in targets)
        {
            _targets.Add(item);

            // Only units that also carry a GamePort component get their armor indicator shown.
            if (item.gameObject.GetComponent<GamePort>() != null)
            {
                item.armorIndicator.gameObject.SetActive(true);
            }
        }

        foreach (var item in _targets)
        {
            // Units from both the inspector list and SpawnUnits receive the callback and are
            // initialised.
            item.SetActivateCallback(CheckTarget);
            (item as GameUnit).Init();
        }


        Debug.Log(_targets.Count);
    }

    

    private void CheckTarget(ITarget target)
    {
        if (_targets.Contains(target))
        {
            Debug.Log("!!!!!!!!!!");
            IncrementRequiredActions();
            _targets.Remove(target);
        }
    }
}
