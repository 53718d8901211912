/*
 * Works out a ship's armor, speed, damage and reload time from saved ship data and holds the
 * results for GameShip. SetStats must be called first: it caches the GameShip that CurrentSpeed
 * reads and writes. GameShip.Init reads Damage and ReloadTime, which stay zero until SetStats
 * runs. Player ships add upgrades and the active bonus item to base values, while AI ships scale
 * base values and the player's armor.
 */
using System;
using System.Linq;
using UnityEngine;

public class GameShipStats : MonoBehaviour
{
    private GameShip _gameShip;

    private float _currentArmor;
    private float _currentDamage;
    private float _currentReloadTime;

    public float maxArmor;

    public float CurrentArmor
    {
        get { return _currentArmor; }
        set
        {
            _currentArmor = value;
        }
    }
    /// <summary>
    /// Speed lives on the GameShip as maxMovementSpeed, so this throws until SetStats has cached
    /// _gameShip.
    /// </summary>
    public float CurrentSpeed
    {
        get { return _gameShip.maxMovementSpeed; }
        set
        {
            _gameShip.maxMovementSpeed = value;
        }
    }

    public float Damage
    {
        get { return _currentDamage; }
        set
        {
            _currentDamage = value;
        }
    }

    public float ReloadTime
    {
        get { return _currentReloadTime; }
        set
        {
            _currentReloadTime = value;
        }
    }

    private void Start()
    {

    }

    void Update()
    {

    }

    public void SetStats(string shipName, bool isAi)
    {
        _gameShip = GetComponent<GameShip>();
        CalculateShipStats(shipName, isAi);

    }

    private void CalculateShipStats(string shipName, bool isAi)
    {
        Debug.Log(shipName);
        // First throws if no saved ship has exactly this name.
        ShipProps ship = DataContainer.instance.playerData.shipData.ships.First(x => x.shipName == shipName);
        if (!isAi)
        {
            // Each stat is base + upgrade level × step + bonus. Base armor 100, level 3, step 20
            // and a 15 bonus give 175, which is also stored as maxArmor.
            maxArmor = CurrentArmor = GetBaseStat(StatType.armor, ship) + GetUpgradeValue(StatType.armor, ship) + GetBonusItemBonuses(BonusItem.StatType.armor);
            CurrentSpeed = GetBaseStat(StatType.speed, ship) + GetUpgradeValue(StatType.speed, ship) + GetBonusItemBonuses(BonusItem.StatType.speed);
            Damage = GetBaseStat(StatType.damage, ship) + GetUpgradeValue(StatType.damage, ship) + GetBonusItemBonuses(BonusItem.StatType.damage);
            ReloadTime = GetBaseStat(StatType.reloadTime, ship) + GetUpgradeValue(StatType.reloadTime, ship) + GetBonusItemBonuses(BonusItem.StatType.reloadTime);
        }
        else
        {

            {
                // AI armor comes from the player's ship, not this one: pirates match it and other
                // teams get 70%, so 175 player armor gives 122.5. maxArmor is not set for AI
                // ships.
                CurrentArmor =( GetBaseStat(StatType.armor, DataContainer.instance.playerData.shipData.ships.First(x=> x.shipName == GameManager.Instance.playerShip.shipName))
                    + GetUpgradeValue(StatType.armor, DataContainer.instance.playerData.shipData.ships.First(x => x.shipName == GameManager.Instance.playerShip.shipName))
                    + GetBonusItemBonuses(BonusItem.StatType.armor)) * (_gameShip.team == TeamType.Pirates ? 1f : 0.7f);
                // AI speed is 90% of base; damage and reload time use base values with no
                // upgrades.
                CurrentSpeed = GetBaseStat(StatType.speed, ship) * 0.9f;
                Damage = GetBaseStat(StatType.damage, ship);
                ReloadTime = GetBaseStat(StatType.reloadTime, ship);
            }

        }
    }

    private float GetBonusItemBonuses(BonusItem.StatType bonusType)
    {
        float result = 0;
        // Bonuses are not summed: only the last unlocked item of this type counts, and none gives
        // 0.
        var bonusItem = DataContainer.instance.playerData.bonusItemsData.bonusItems
            .LastOrDefault(x => x.Unlock && x.bonusType == bonusType);
        if (bonusItem != null)
        {
            result = bonusItem.bonusValue;
        }

        return result;
    }

    public float GetBaseStat(StatType statType, ShipProps ship)
    {
        return ship.shipStats.First(x => x.statType == statType).baseValue;
    }

    private float GetUpgradeValue(StatType upgradeType, ShipProps ship)
    {
        // Upgrade progress times the per-level step from the upgrade settings.
        return GetUpgradeLevel(upgradeType, ship) * GetUpgradeStep(upgradeType);
    }

    private int GetUpgradeLevel(StatType upgradeType, ShipProps ship)
    {
        return ship.shipStats.First(x => x.statType == upgradeType).UpgradeProgress;
    }

    private float GetUpgradeStep(StatType upgradeType)
    {
        return DataContainer.instance.playerData.upgradeData.upgradeSettings.First(x => x.upgradeType == upgradeType).nextValueStep;
    }
    private ShipProps GetShipByName(string name)
    {
        // Both names are trimmed, so surrounding spaces don't break the match.
        return DataContainer.instance.playerData.shipData.ships.First(x => x.shipName.Trim() == name.Trim());
    }
}
