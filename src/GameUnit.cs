/*
 * Base for anything that can be damaged and destroyed, exposing its transform through ITarget.
 * DealDamage passes the attacker to the target's TakeDamage so kills can be credited. Death marks
 * the unit destroyed, fires the registered death callback and rewards the player for killing
 * police, traders and sea beasts.
 */
using System;
using UnityEngine;

public class GameUnit : MonoBehaviour, ITarget
{
    public TeamType team;

    [HideInInspector]
    public ArmorIndicator armorIndicator;


    private bool _isDestroy;
    public bool IsDestroy
    {
        get
        {
            return _isDestroy;
        }
        set { _isDestroy = value; }
    }

    private void Awake()
    {
        armorIndicator = GetComponentInChildren<ArmorIndicator>();
    }

    public virtual void Init()
    {

    }


    public virtual void TakeDamage(GameUnit owner, float dmg)
    {
        if (armorIndicator != null) {
            // The default only lowers the indicator's value; GameShip overrides this with real
            // armor tracking.
            armorIndicator.Value -= dmg;
        }
    }

    public virtual void DealDamage(GameUnit target, float damage)
    {
        target.TakeDamage(this, damage);
    }

    public virtual void Attack()
    {
    }

    private System.Action<ITarget> onDeath;
    public virtual void Death(GameUnit owner)
    {
        Debug.Log ("DEATH");
        IsDestroy = true;
        if (onDeath != null)
        {
            onDeath(this);
        }
        if (owner == GameManager.Instance.playerShip)
        {
            switch (team)
            {

                case TeamType.Police:
                    DataContainer.instance.playerData.Exp += 20;
                    AchievemntsData.CheckAchievement(AchievementType.KillPolice);
                    break;
                case TeamType.Traders:
                    DataContainer.instance.playerData.Exp += 10;
                    AchievemntsData.CheckAchievement(AchievementType.KillTraders);
                    break;
                case TeamType.SeaBeast:
                    AchievemntsData.CheckAchievement(AchievementType.KillBeast);
                    break;
            }
        }
    }

    /// <summary>
    /// Holds a single callback, so each call replaces the previous one.
    /// </summary>
    public virtual void SetActivateCallback(Action<ITarget> callback)
    {
        Debug.Log(1);
        onDeath = callback;
    }

    public Transform GetTransform()
    {
        return transform;
    }
}
