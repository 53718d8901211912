using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The battle's stocks of food, powder and cannonballs, kept in PlayerData's consumable items. They
/// start full (each item's maxValue) in every battle; the pirate port's shop buys one unit a click.
/// </summary>
public class ConsumbleItemsManager : MonoBehaviour
{
    public static ConsumbleItemsManager Instance;

    public Text foodText;
    public Text powderText;
    public Text cannonballsText;

    private ConsumableItemsData Items
    {
        get { return DataContainer.instance.playerData.consumableItems; }
    }

    public int Food
    {
        get { return Items.food.Amount; }
        set
        {
            Items.food.Amount = value;
            UpdateTexts();
        }
    }

    public int Powder
    {
        get { return Items.powder.Amount; }
        set
        {
            Items.powder.Amount = value;
            UpdateTexts();
        }
    }

    public int Cannonballs
    {
        get { return Items.cannonballs.Amount; }
        set
        {
            Items.cannonballs.Amount = value;
            UpdateTexts();
        }
    }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Food = Items.food.maxValue;
        Powder = Items.powder.maxValue;
        Cannonballs = Items.cannonballs.maxValue;
    }

    /// <summary>
    /// A shot takes one powder and one cannonball; with either stock empty nothing is used.
    /// </summary>
    public void OnPlayerShoot()
    {
        if (Powder <= 0 || Cannonballs <= 0) return;
        Powder--;
        Cannonballs--;
    }

    /// <summary>
    /// The shop's button for one item type: one unit for the item's price in gold.
    /// </summary>
    public void Buy(ConsumableItemsTypes type)
    {
        ConsumableItem item = GetItem(type);
        if (item.Amount >= item.maxValue)
        {
            GameManager.Instance.ShowPopupInfo("Your hold is full!", Color.red);
            return;
        }
        if (DataContainer.instance.playerData.gold < item.price)
        {
            GameManager.Instance.ShowPopupInfo("Not enough gold!", Color.red);
            return;
        }

        DataContainer.instance.playerData.gold -= item.price;
        item.Amount++;
        UpdateTexts();
        DataContainer.instance.SaveData.Save();
        GuiManager.instance.UpdateShopGold();
    }

    private ConsumableItem GetItem(ConsumableItemsTypes type)
    {
        switch (type)
        {
            case ConsumableItemsTypes.Food:
                return Items.food;
            case ConsumableItemsTypes.Powder:
                return Items.powder;
            default:
                return Items.cannonballs;
        }
    }

    private void UpdateTexts()
    {
        foodText.text = Items.food.Amount.ToString();
        powderText.text = Items.powder.Amount.ToString();
        cannonballsText.text = Items.cannonballs.Amount.ToString();
    }
}
