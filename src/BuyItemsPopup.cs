/*
 * Popup for buying a count of a consumable item type at a unit price. The arrow buttons change
 * Counter. The Counter setter keeps the count at least 1 and redraws the count and total price
 * labels. Buy deducts the total from gold, saves and refreshes the gold labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyItemsPopup : MonoBehaviour
{
    public enum ItemType
    {
        Torpedo,
        RepairKit,
    }

    public ItemType itemType;

    public Button arrowLeft;
    public Button arrowRight;
    public Button buyButotn;
    public Button cancelButton;
    public Text priceLabel;
    public Text counterLabel;


    private int _counter;
    private float _price;

    /// <summary>
    /// The setter clamps only from below. For example, decrementing from 1 gives 0, which becomes 1
    /// again, and there is no upper limit.
    /// </summary>
    public int Counter
    {
        get
        {
            return _counter;
        }
        set
        {
            _counter = value;

            if (_counter < 1)
            {
                _counter = 1;
            }

            counterLabel.text = _counter.ToString();
            priceLabel.text = Price.ToString();
        }
    }

    /// <summary>
    /// The total cost is the unit price times the count. A unit price of 50 with Counter 3 gives
    /// 150.
    /// </summary>
    public float Price
    {
        get
        {
            return _price * Counter;
        }

        set
        {
            _price = value;
        }
    }

    void Init()
    {
    }

    void OnEnable()
    {
        Init();
    }

    void Start()
    {
        // Listeners are added in Start, which runs once per component, so they do not stack when
        // the popup is shown again.
        arrowLeft.onClick.AddListener(() =>
        {
            Counter--;
        });

        arrowRight.onClick.AddListener(() =>
        {
            Counter++;
        });

        buyButotn.onClick.AddListener(() =>
        {
            Buy();
        });

        cancelButton.onClick.AddListener(() =>
        {
            gameObject.SetActive(false);
        });
    }

    void Buy()
    {
        // Buying is skipped when gold is below the total. An exact match is allowed.
        if (MenuManager.instance.playerData.gold < Price)
        {
            return;
        }

        MenuManager.instance.playerData.gold -= Price;
        DataContainer.instance.SaveData.Save();
        MenuManager.instance.UpdateGoldLabels();
    }
}
