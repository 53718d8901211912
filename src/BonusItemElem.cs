/*
 * Shows one bonus item slot on the profile screen. The slot's position among its siblings picks
 * the entry in the player's bonus item list. A locked item shows only a plus button, which opens
 * the bonus items popup. An unlocked item shows its image and a label such as "Armor +5". Init
 * reads the shared DataContainer data each time it runs, so calling it again after a purchase
 * brings the slot up to date.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusItemElem : MonoBehaviour 
{
    public Image bonusItemImage;
    public Image plusImage;
    public Text bonusText;

    private int _id;

    public void Init()
    {
         // The first sibling is not a slot, so the index is shifted down by one. For example, the
         // child at sibling index 2 shows bonusItems[1].
         _id = transform.GetSiblingIndex() - 1;

        // The plus button and the item image/text are mutually exclusive: locked shows only the
        // plus, unlocked shows only the item.
        plusImage.gameObject.SetActive(!DataContainer.instance.playerData.bonusItemsData.bonusItems[_id].Unlock);
        bonusItemImage.gameObject.SetActive(DataContainer.instance.playerData.bonusItemsData.bonusItems[_id].Unlock);
        bonusItemImage.overrideSprite = DataContainer.instance.playerData.bonusItemsData.bonusItems[_id].itemImage;
        bonusText.gameObject.SetActive(DataContainer.instance.playerData.bonusItemsData.bonusItems[_id].Unlock);

        // The label is the stat prefix plus the raw value. For armor with bonusValue 5 this gives
        // "Armor +5". Reload time has no plus, so a value of -1 reads "Reloading -1".
        bonusText.text = GetText(DataContainer.instance.playerData.bonusItemsData.bonusItems[_id]) + DataContainer.instance.playerData.bonusItemsData.bonusItems[_id].bonusValue.ToString();

        // Init can run many times, after every purchase, so old listeners are removed first to
        // keep one click from opening the popup more than once.
        plusImage.GetComponent<Button>().onClick.RemoveAllListeners();
        plusImage.GetComponent<Button>().onClick.AddListener(() =>
        {
            GetComponentInParent<ProfileScreen>().bonusItemsPopup.gameObject.SetActive(true);
        });
    }

    /// <summary>
    /// Maps the stat type to a label prefix. A type outside these six cases returns an empty
    /// string, and the label then shows only the number.
    /// </summary>
    private string GetText(BonusItem bonusitem)
    {
        string textResult = string.Empty;

        switch (bonusitem.bonusType)
        {
            case BonusItem.StatType.armor:
                textResult = "Armor +";
                break;
            case BonusItem.StatType.speed:
                textResult = "Speed +";
                break;
            case BonusItem.StatType.damage:
                textResult = "Damage +";
                break;
            case BonusItem.StatType.reloadTime:
                textResult = "Reloading ";
                break;
            case BonusItem.StatType.provision:
                textResult = "Food +";
                break;
            case BonusItem.StatType.reward:
                textResult = "Reward +";
                break;

        }

        return textResult;
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
	
}
