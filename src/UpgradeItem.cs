/*
 * Shows and sells one ship stat upgrade. On enable it reads the current ship's stat, computes base
 * plus level times step and fills the slider relative to a fixed maximum. It then shows the price,
 * or hides the buy button past the last level. Buying subtracts the price, raises the stat's
 * UpgradeProgress, refreshes the labels and saves. Every settings lookup by stat type throws if
 * that type is missing.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeItem : MonoBehaviour
{
    public StatType type;
    public Text stepValue;
    public Text price_label;
    public Image slider;
    public Button buyButton;
    public Text money;

    void Awake()
    {
        buyButton.onClick.AddListener(() => BuyClick());
    }

    private float GetUpgradeValue(StatType upgradeType, ShipProps ship)
    {
        // This is the total bonus from upgrades, for example level 3 with step 50 gives 150.
        return GetUpgradeLevel(upgradeType, ship)*GetUpgradeStep(upgradeType);

    }

    private int GetUpgradeLevel(StatType upgradeType, ShipProps ship)
    {
        return ship.shipStats.First(x => x.statType == upgradeType).UpgradeProgress;
    }

    private float GetUpgradeStep(StatType upgradeType)
    {
        return DataContainer.instance.playerData.upgradeData.upgradeSettings.First(x => x.upgradeType == upgradeType).nextValueStep;
    }

    private float GetUpgradeMaxSteps(StatType upgradeType)
    {
        // Subtracting one turns a step count into the highest level at which buying is still
        // allowed. With 5 max steps, buying is possible at levels 0 to 4, and level 5 hides the
        // button.
        return DataContainer.instance.playerData.upgradeData.upgradeSettings.First(x => x.upgradeType == upgradeType).upgradeMaxSteps - 1;
    }

    private int GetUpgradeStartPrice(StatType upgradeType)
    {
        return DataContainer.instance.playerData.upgradeData.upgradeSettings.First(x => x.upgradeType == upgradeType).upgradeStartPrice;
    }

    private int GetUpgradePriceStep(StatType upgradeType)
    {
        return DataContainer.instance.playerData.upgradeData.upgradeSettings.First(x => x.upgradeType == upgradeType).upgradePriceStep;
    }

    private ShipProps GetShipByName(string name)
    {
        return DataContainer.instance.playerData.shipData.ships.First(x => x.shipName.Trim() == name.Trim());
    }
    void OnEnable()
    {
        UpdateUpgradeInfo();
    }

    void Start()
    {
    }
    private float GetBaseStat(StatType upgradeType, ShipProps ship)
    {
        return ship.shipStats.First(x => x.statType == upgradeType).baseValue;
        
    }
    public void UpdateUpgradeInfo()
    {
        // The name must match exactly here, while GetShipByName trims both names.
        ShipProps selectedShip = DataContainer.instance.playerData.shipData.ships.First(x => x.shipName == DataContainer.instance.playerData.currentPlayerShip.shipName);
        // These maxima are the same for every ship, and Unity clamps fillAmount to 1 if a stat
        // exceeds its maximum.
        float maxArmor = 1500f;
        //max dmg 230
        float maxDmg = 230;
        //max speed 15
        float maxSpeed = 15f;
        //max reload time 0,8
        //Also lower stats = high Upgrade progress.
        float maxReloadTime = 0.8f;

        switch (type)
        {
            case StatType.armor:
                Debug.Log(GetBaseStat(StatType.armor, selectedShip));
                Debug.Log(GetUpgradeValue(StatType.armor, selectedShip));
                // For example, base 1000 plus upgrade 250 over 1500 gives a fill of about 0.83.
                slider.fillAmount = (GetBaseStat(StatType.armor, selectedShip) + GetUpgradeValue(StatType.armor, selectedShip)) / maxArmor;
                stepValue.text = "+" + GetUpgradeStep(type);
                break;
            case StatType.damage:
                slider.fillAmount = (GetBaseStat(StatType.damage, selectedShip) + GetUpgradeValue(StatType.damage, selectedShip)) / maxDmg;
                stepValue.text = "+" + GetUpgradeStep(type);
                break;
            case StatType.speed:
                slider.fillAmount = (GetBaseStat(StatType.speed, selectedShip) + GetUpgradeValue(StatType.speed, selectedShip)) / maxSpeed;
                stepValue.text = "+" + GetUpgradeStep(type);
                break;
            case StatType.reloadTime:
                Debug.Log(GetBaseStat(StatType.reloadTime, selectedShip));
                Debug.Log(GetUpgradeValue(StatType.reloadTime, selectedShip));
                // The ratio is inverted because a lower reload time fills more: a total of 1.6
                // fills 0.8/1.6 = 0.5, and a total of 0.8 fills it completely.
                slider.fillAmount = maxReloadTime/ (GetBaseStat(StatType.reloadTime, selectedShip) + GetUpgradeValue(StatType.reloadTime, selectedShip));
                stepValue.text = GetUpgradeStep(type).ToString();
                break;
            default:
                break;
        }
        UpdateButton();
    }

    public void BuyClick()
    {
        // With too little gold nothing changes.
        if (DataContainer.instance.playerData.gold < GetPrice())
        {
            return;
        }

        Debug.Log("!");
        // The price is read before the level rises, so the player pays the price of the current
        // level.
        DataContainer.instance.playerData.gold -= GetPrice();
        MenuManager.instance.UpdateGoldLabels();
        DataContainer.instance.playerData.currentPlayerShip.shipStats.First(x => x.statType == type).UpgradeProgress++;

        UpdateButton();

        MenuManager.instance.UpdateGoldLabels();
        UpdateUpgradeInfo();
        DataContainer.instance.SaveData.Save();
    }

    private int GetPrice()
    {
        // The price grows linearly: start 100, step 50 and level 2 give 200.
        return GetUpgradeStartPrice(type) +
               GetUpgradePriceStep(type)*GetUpgradeLevel(type, DataContainer.instance.playerData.currentPlayerShip);
    }

    private void UpdateButton()
    {
        // The limit is maxSteps minus one, so the button stays visible up to and including that
        // level.
        if (GetUpgradeLevel(type, DataContainer.instance.playerData.currentPlayerShip) >
            GetUpgradeMaxSteps(type))
        {
            buyButton.gameObject.SetActive(false);
        }
        else
        {
            buyButton.gameObject.SetActive(true);
            price_label.text = GetPrice().ToString();
        }
    }
}
