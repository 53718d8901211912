/*
 * One shop card per ship, found by name: Init stores the name key, and Start wires the buy,
 * upgrade and select buttons and fills the card through UpdateHUDs. Buying spends gold from
 * MenuManager's playerData, unlocks the ship and selects it. Selecting shows only this card's
 * frame among its siblings and sets the current player ship. Unlocked cards move to the front of
 * their parent's layout.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class ShopBlock : MonoBehaviour
{
    [Header("Sliders")]
    public Image armorInd;
    public Image speedInd;
    public Image damageMachingunInd;
    public Image damageToredoInd;

    [Header("Tank images")]
    public Image shipImage;
    public Image selectFrame;
    public Text tankName;

    [Header("Buttons")]
    public Button buyButton;
    public Button upgradeButton;
    public Button selectButton;

    [Header("Labels")]
    public Text priceText;
    public Text goldText;
    public int id;
    public bool selected;
    string _nameKey;
    Vector3 defaultScale;
    void Start()
    {
        defaultScale = transform.localScale;
        // Read before UpdateHUDs may move this card to sibling index 0.
        id = transform.GetSiblingIndex();

        buyButton.onClick.AddListener(() =>
        {
            Buy();
        });

        // Selects the ship first so the upgrade screen opens with this ship as currentPlayerShip.
        upgradeButton.onClick.AddListener(() =>
        {
            SelectShip();
            MenuManager.instance.OpenScreen(MenuManager.instance.upgradeScreen);
        });

        selectButton.onClick.AddListener(() =>
        {
            SelectShip();
        });

        UpdateHUDs();

        transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Expected before Start, since Start's UpdateHUDs looks the ship up by _nameKey.
    /// </summary>
    public void Init(string nameKey)
    {
        this._nameKey = nameKey;
    }

    void Update()
    {
       
    }

    private void OnEnable()
    {
    }

    void UpdateHUDs()
    {
        // First throws InvalidOperationException when no ship has this exact name. Unlike
        // GetShipByName, this does not trim.
        ShipProps ship = DataContainer.instance.playerData.shipData.ships.First(x => x.shipName == _nameKey);

        float fixedMaxHealthValue = 650;
        float fixedMaxCannonDamageValue = 115;
        float fixedMaxDamageValue = 450;
        float fixedMaxSpeedValue = 18;

        // Disabling the Button component keeps it visible but ignores clicks while the ship is
        // locked.
        selectButton.enabled = ship.Unlock;
        upgradeButton.gameObject.SetActive(ship.Unlock);
        buyButton.gameObject.SetActive(!ship.Unlock);
        priceText.text = ship.price.ToString();
        tankName.text = ship.shipName;
        shipImage.overrideSprite = ship.shipSprite;
        priceText.transform.parent.gameObject.SetActive(!ship.Unlock);

        if(ship.Unlock)
        {
            this.gameObject.transform.SetSiblingIndex(0);
        }

    }

    public void Buy()
    {
        ShipProps ship = GetShipByName(_nameKey);

        // Gold equal to the price is enough; only less gold rejects the purchase.
        if (MenuManager.instance.playerData.gold < ship.price)
        {
            return;
        }

        MenuManager.instance.playerData.gold -= ship.price;
        MenuManager.instance.UpdateGoldLabels();

        ship.Unlock = true;
        SelectShip();
        UpdateHUDs();
    }

    public void SelectShip()
    {
        // Siblings without a ShopBlock are skipped, so other children of the same parent do not
        // break this loop.
        for (int i = 0; i < transform.parent.childCount; i++)
        {
            ShopBlock block = transform.parent.GetChild(i).GetComponent<ShopBlock>();
            if(block != null)
            {
                block.selectFrame.gameObject.SetActive(false);
            }
        }
        selectFrame.gameObject.SetActive(true);

        MenuManager.instance.playerData.currentPlayerShip = GetShipByName(_nameKey);
        UpdateHUDs();
    }

    float GetUpgradeValue(StatType upgradeType, ShipProps ship)
    {
        // Level times the setting's step: level 3 with nextValueStep 25 gives 75.
        return GetUpgradeLevel(upgradeType, ship) * DataContainer.instance.playerData.upgradeData.upgradeSettings.First(x => x.upgradeType == upgradeType).nextValueStep;
    }

    int GetUpgradeLevel(StatType upgradeType, ShipProps ship)
    {
        return ship.shipStats.First(x => x.statType == upgradeType).UpgradeProgress;
    }

    ShipProps GetShipByName(string name)
    {
        // Trims both sides, so " Frigate" matches "Frigate"; First throws when nothing matches.
        return DataContainer.instance.playerData.shipData.ships.First(x => x.shipName.Trim() == name.Trim());
    }
}
