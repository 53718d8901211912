/*
 * Ground building that takes no damage itself; it forwards every hit, with attacker and amount, to
 * whatever subscribed to onHit, such as the owning port.
 */
using UnityEngine;
using System;

public class GameGroundBuilding : GameUnit
{
    public GameObject destroydEffect;

    public System.Action<GameUnit, float> onHit;
    void Awake()
    {
      
    }

    [ContextMenu("TakeDamage")]
    public void voidTest()
    {
    }


    public override void TakeDamage(GameUnit owner, float damage)
    {
        Debug.Log("TAKE DAMAGE Building");
        // With no subscriber, the hit is only logged and then dropped.
        if (onHit != null)
        {
            onHit(owner, damage);
        }
    }
}
