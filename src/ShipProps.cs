/*
 * Serializable ship definitions: a name, price and sprite, per-stat base values with upgrade
 * progress, and a runtime-only unlock flag. ShipSave is the form written to the save file.
 */
using UnityEngine;
[System.Serializable]
public class UpgradeProgress
{
    public int upgradeProgress;
   
}

[System.Serializable]
public class ShipSave
{
	public ShipProps ship;
	public ShipStat[] shipStats;
	public bool unlock;
}

[System.Serializable]
public class ShipProps
{
	public string shipName;
	public ShipStat[] shipStats;

	private bool _unlock;
	public int price;
	public Sprite shipSprite;

	public bool Unlock { get { return _unlock; } set { _unlock = value; } }

}
[System.Serializable]
public class ShipStat
{
	public StatType statType;
	public float baseValue;
	/// <summary>
	/// Unity keeps this private field out of the asset. The binary save still stores it, because
	/// SaveShip saves ShipStat objects whole.
	/// </summary>
	private int _upgradeProgress;
	public int UpgradeProgress { get { return _upgradeProgress; } set { _upgradeProgress = value; } }
}
