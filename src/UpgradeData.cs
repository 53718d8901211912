/*
 * Asset holding a list of upgrade settings, each tying a stat type to a start price, a price step,
 * a maximum step count and a value step. The constructor only copies its five arguments into those
 * fields.
 */
using UnityEngine;
using System;

[CreateAssetMenu(fileName = "UpgradeData", menuName = "Data/UpgradeData")]
public class UpgradeData : ScriptableObject
{
	[System.Serializable]
	public class UpgradeSettings
	{
		public StatType upgradeType;
		public int upgradeStartPrice;
		public int upgradePriceStep;
		public int upgradeMaxSteps;
		public float nextValueStep;
		public UpgradeSettings(StatType upgradeType, int upgradeStartPrice, int upgradePriceStep, int upgradeMaxSteps,float nextValueStep)
		{
			this.upgradeType = upgradeType;
			this.upgradeStartPrice = upgradeStartPrice;
			this.upgradePriceStep = upgradePriceStep;
			this.upgradeMaxSteps = upgradeMaxSteps;
			this.nextValueStep = nextValueStep;
		}
	}
	[SerializeField]
	public UpgradeSettings[] upgradeSettings;

}
