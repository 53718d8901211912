/*
 * Shows one purchasable bonus item in the buy popup and handles buying it. Init fills the image,
 * price, name and signed value from the shared bonus item list, and it shows the buy button only
 * while the item is locked. A successful Buy spends gold and unlocks the item. It then refreshes
 * the gold labels, this popup and every ProfileScreen slot, saves, checks the related achievement
 * and shows a tutor message.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyBonusItemElem : MonoBehaviour
{
    public Image bonusItemImage;
    public Button buyButton;
    public Text price;
    public Text bonusNameText;
    public Text bonusValueText;

    private int _id;

    public void Init()
    {
        // Unlike the profile slot, there is no offset here, so sibling index 0 maps to
        // bonusItems[0].
        _id = transform.GetSiblingIndex();
        buyButton.gameObject.SetActive(!DataContainer.instance.playerData.bonusItemsData.bonusItems[_id].Unlock);
        bonusItemImage.overrideSprite = DataContainer.instance.playerData.bonusItemsData.bonusItems[_id].itemImage;
        price.text = DataContainer.instance.playerData.bonusItemsData.bonusItems[_id].price.ToString();

        // Listeners are cleared because Init runs again after every purchase through the popup's
        // Init.
        buyButton.onClick.RemoveAllListeners();

        buyButton.onClick.AddListener(() =>
        {
            Buy();
        });
        bonusNameText.text = GetText(DataContainer.instance.playerData.bonusItemsData.bonusItems[_id]);
        // The value is split from the name so the sign can differ by stat. Damage 10 shows
        // "Damage" and "+10", while reload time shows its value with no sign.
        bonusValueText.text = GetValueSign(DataContainer.instance.playerData.bonusItemsData.bonusItems[_id]) + DataContainer.instance.playerData.bonusItemsData.bonusItems[_id].bonusValue.ToString();

    }

    /// <summary>
    /// Buys only when gold is at least the price, so equal gold is enough. With 100 gold and a
    /// price of 100, the purchase succeeds and leaves 0.
    /// </summary>
    private void Buy()
    {
        if (DataContainer.instance.playerData.gold >= DataContainer.instance.playerData.bonusItemsData.bonusItems[_id].price)
        {
            Init();
            DataContainer.instance.playerData.bonusItemsData.bonusItems[_id].Unlock = true;
            DataContainer.instance.playerData.gold -= DataContainer.instance.playerData.bonusItemsData.bonusItems[_id].price;

            MenuManager.instance.UpdateGoldLabels();
            // Re-runs Init on every element of the enclosing popup, so this element's buy button
            // hides now that Unlock is set. This needs a BuyBonusItemsPopup ancestor, or the call
            // fails on null.
            GetComponentInParent<BuyBonusItemsPopup>().Init();
            DataContainer.instance.SaveData.Save();

            // Refreshes the profile slots so the newly unlocked item appears there. This needs a
            // ProfileScreen ancestor.
            foreach (var bonusItem in GetComponentInParent<ProfileScreen>().bonusItems)
            {
                bonusItem.Init();
            }

            AchievemntsData.CheckAchievement(AchievementType.BuyBonusObjects);

            MenuManager.instance.tutorPopup.gameObject.SetActive(true);
            MenuManager.instance.tutorPopup.tutorText.text = "Yarr, that’ll show ‘em your Worth!";
        }
    }

    /// <summary>
    /// Returns "+" for every listed stat except reload time, which gets an empty sign. Unlisted
    /// types also get an empty string.
    /// </summary>
    string GetValueSign(BonusItem bonusitem)
    {
        string textResult = string.Empty;

        switch (bonusitem.bonusType)
        {
            case BonusItem.StatType.armor:
                textResult = "+";
                break;
            case BonusItem.StatType.speed:
                textResult = "+";
                break;
            case BonusItem.StatType.damage:
                textResult = "+";
                break;
            case BonusItem.StatType.reloadTime:
                textResult = string.Empty;
                break;
            case BonusItem.StatType.provision:
                textResult = "+";
                break;
            case BonusItem.StatType.reward:
                textResult = "+";
                break;

        }

        return textResult;
    }
    /// <summary>
    /// Same mapping as the profile slot, but without the trailing " +", because the sign is shown
    /// separately by GetValueSign.
    /// </summary>
    string GetText(BonusItem bonusitem)
    {
        string textResult = string.Empty;

        switch (bonusitem.bonusType)
        {
            case BonusItem.StatType.armor:
                textResult = "Armor";           
                break;
            case BonusItem.StatType.speed:
                textResult = "Speed";   
                break;
            case BonusItem.StatType.damage:
                textResult = "Damage";           
                break;
            case BonusItem.StatType.reloadTime:
                textResult = "Reloading ";           
                break;
            case BonusItem.StatType.provision:
                textResult = "Food";              
                break;  
            case BonusItem.StatType.reward:
                textResult = "Reward";   
                break;
        }

        return textResult;
    }
}
