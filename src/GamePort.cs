/*
 * Port whose single armor pool is shared by all of its child buildings. Init sets armor to 150 and
 * subscribes TakeDamage to each building's onHit, so a hit on any building lowers the port's armor
 * until it dies.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GamePort : GameGroundUnit ,ITarget {

    List<GameGroundBuilding> buildings;

    public SpawnPoint[] spawnPoints;

    void Start()
    {
    }
    [ContextMenu("INIT")]
    public override void Init()
    {
        // Buildings relay damage only after Init has run. Each call also resets armor to 150.
        buildings = GetComponentsInChildren<GameGroundBuilding>().ToList();
        CurrentArmor = 150;

        if (armorIndicator != null)
        {
            armorIndicator.Init(CurrentArmor, Color.red);
        }
        foreach (GameGroundBuilding building in buildings)
        {
            building.onHit += TakeDamage;
        }
    }

    public override void TakeDamage(GameUnit owner, float dmg)
    {
        if (IsDestroy)
            return;

        base.TakeDamage(owner, dmg);
        // For example, with 150 armor, hits of 100 and then 60 leave 50 and then -10, and the
        // second hit triggers Death. While IsDestroy is true, later hits return at the top.
        CurrentArmor -= dmg;
        if (CurrentArmor <= 0 && !IsDestroy)
        {
            Death(owner);
        }
    }

    public override void Death(GameUnit owner)
    {
        base.Death(owner);
    }
}
