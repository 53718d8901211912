/*
 * Ship selection screen: each ship button picks an entry in playerData.shipData.ships by its
 * sibling index, shows that ship's sprite, name and price, and lets the player buy it. OnEnable
 * calls Init, which calls SetShip and then UpdateShipLabels. A locked ship shows the buy button;
 * an unlocked one shows the battle button and the upgrade block and becomes
 * playerData.currentPlayerShip. Buying deducts gold, unlocks the ship and refreshes both the gold
 * labels and this screen.
 */
using UnityEngine;
using UnityEngine.UI;
public class PrepairScreen : MonoBehaviour
{
    public UpgradeMaster upgradeMaster;
    public Button buyButton;
    public Button battleButton;
    public Button[] shipButtons;

    public BuyCrewMemberPopup buyCrewMemberPopup;

    public Image shipAvatar;
    public Text shipName;
    public Text shipPrice;

    public CrewMemberInfo[] crewMembers;

    public UpgradeItem[] upgradeItems;


    /// <summary>
    /// Index into shipData.ships; it stays 0 until a button is pressed and is kept across enables,
    /// so reopening the screen reselects the last viewed ship.
    /// </summary>
    int curShip;


    void Start()
    {
        // Start runs after the first OnEnable and only once, so this listener is added a single
        // time.
        buyButton.onClick.AddListener(() =>
        {
            BuyShip();
        });


    }

    void BuyShip()
    {
        // Price equal to gold is enough: with 300 gold and price 300, gold drops to 0 and the ship
        // unlocks.
        if (DataContainer.instance.playerData.shipData.ships[curShip].price <= DataContainer.instance.playerData.gold)
        {
            DataContainer.instance.playerData.gold -= DataContainer.instance.playerData.shipData.ships[curShip].price;
            DataContainer.instance.playerData.currentPlayerShip = DataContainer.instance.playerData.shipData.ships[curShip];
            DataContainer.instance.playerData.currentPlayerShip.Unlock = true;
            MenuManager.instance.UpdateGoldLabels();
            UpdateShipLabels();
        }
    }

    void UpdateShipLabels()
    {
        buyButton.gameObject.SetActive(!DataContainer.instance.playerData.shipData.ships[curShip].Unlock);
        battleButton.gameObject.SetActive(DataContainer.instance.playerData.shipData.ships[curShip].Unlock);
        upgradeMaster.upgradeBlock.SetActive(DataContainer.instance.playerData.shipData.ships[curShip].Unlock);
        // Choosing a locked ship leaves the previous current ship in place, so the player never
        // has a locked ship as current.
        if (DataContainer.instance.playerData.shipData.ships[curShip].Unlock)
        {
            DataContainer.instance.playerData.currentPlayerShip = DataContainer.instance.playerData.shipData.ships[curShip];
        }

       
        for (int i = 0; i < upgradeItems.Length; i++)
        {
            upgradeItems[i].UpdateUpgradeInfo();
        }
    }

    void Init()
    {
        SetShip(curShip);

        for (int i = 0; i < shipButtons.Length; i++)
        {
            // Copied into a variable scoped inside the loop so each lambda captures its own button
            // rather than a shared loop variable.
            Button b = shipButtons[i];
            // Removing old listeners first stops them from stacking each time the screen is
            // re-enabled.
            b.onClick.RemoveAllListeners();
            b.onClick.AddListener(() =>
            {
                    SetShip(b.transform.GetSiblingIndex());
            });

            // Child 2 is used as the ship image and child 3 as the name text; the sibling index
            // must line up with the ships array order.
            b.transform.GetChild(2).GetComponent<Image>().overrideSprite = DataContainer.instance.playerData.shipData.ships[b.transform.GetSiblingIndex()].shipSprite;
            b.transform.GetChild(3).GetComponent<Text>().text = DataContainer.instance.playerData.shipData.ships[b.transform.GetSiblingIndex()].shipName;
        }

        buyButton.gameObject.SetActive(!DataContainer.instance.playerData.shipData.ships[curShip].Unlock);
        battleButton.gameObject.SetActive(DataContainer.instance.playerData.shipData.ships[curShip].Unlock);
        upgradeMaster.upgradeBlock.SetActive(DataContainer.instance.playerData.shipData.ships[curShip].Unlock);

    }
    
    void SetShip(int i)
    {
        curShip = i;
        if (DataContainer.instance.playerData.shipData.ships[curShip].Unlock)
        {
            DataContainer.instance.playerData.currentPlayerShip = DataContainer.instance.playerData.shipData.ships[curShip];
        }

        buyButton.gameObject.SetActive(!DataContainer.instance.playerData.shipData.ships[i].Unlock);
        battleButton.gameObject.SetActive(DataContainer.instance.playerData.shipData.ships[i].Unlock);
        upgradeMaster.upgradeBlock.SetActive(DataContainer.instance.playerData.shipData.ships[i].Unlock);
        Debug.Log("ololo");
        // Child 1 of each ship button acts as the selection marker: every marker is hidden, then
        // only the chosen button's marker is shown.
        foreach (var item in shipButtons)
        {
            item.transform.GetChild(1).gameObject.SetActive(false);
        }

        shipButtons[i].transform.GetChild(1).gameObject.SetActive(true);

        shipAvatar.overrideSprite = DataContainer.instance.playerData.shipData.ships[i].shipSprite;
        shipName.text = DataContainer.instance.playerData.shipData.ships[i].shipName;
        shipPrice.text = DataContainer.instance.playerData.shipData.ships[i].price.ToString();

        UpdateShipLabels();

    }

    void OnEnable()
    {
        Init();
    }

    void SetSliders()
    {

    }

    void Update()
    {

    }
}
