/*
 * Shows one hireable setup of a crew member type and buys it. Init uses the sibling position to
 * pick the setup and captures that setup for the buy button. Buy spends gold, unlocks the setup,
 * makes it the member's only current setup, refreshes the enclosing UpgradeMaster, saves, checks
 * the hire achievement and shows a tutor message.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class BuyCrewMember : MonoBehaviour
{
    public CrewData.ShipCrewMember.ShipCrewMemberType currentMemberType;
    public Image avatar;
    public Text bonusText1;
    public Text bonusText2;
    public Button buyButton;
    public Text price;

    private void OnEnable() 
    {

    }

    /// <summary>
    /// The popup calls this from its OnEnable, passing the selected member type.
    /// </summary>
    public void Init(CrewData.ShipCrewMember.ShipCrewMemberType currentMemberType)
    {
        // The first two siblings are not setup entries. For example, sibling index 2 maps to
        // setup[0] and index 4 maps to setup[2].
        int setupIndex = transform.GetSiblingIndex() - 2;
        this.currentMemberType = currentMemberType;

        // First throws if no crew member of this type exists in the player data.
        var crewMember = DataContainer.instance.playerData.shipCrewData.shipCrewMembers.First(c => c.shipMemberType == currentMemberType);
        var setUp = crewMember.setup[setupIndex];
        avatar.overrideSprite = crewMember.setup[setupIndex].avatar;

        // Each setup is expected to carry at least two bonuses, and indexes 0 and 1 are read
        // without a check.
        bonusText1.text = GetText(setUp.bonus[0]) + setUp.bonus[0].bonusValue;

        bonusText2.text = GetText(setUp.bonus[1]) + setUp.bonus[1].bonusValue;

        price.text = setUp.price.ToString();

        buyButton.gameObject.SetActive(!setUp.Unlock);

        buyButton.onClick.RemoveAllListeners();

        buyButton.onClick.AddListener(() =>
        {
            // The lambda captures this setup object, so the click buys the setup chosen at Init
            // time.
            Buy(setUp);
        });
    }

    private void Buy(CrewData.ShipCrewMember.SetUp setUp)
    {
        // A price equal to the current gold is allowed.
        if (setUp.price > DataContainer.instance.playerData.gold)
        {
            return;
        }

        DataContainer.instance.playerData.gold -= setUp.price;
        MenuManager.instance.UpdateGoldLabels();
        buyButton.gameObject.SetActive(false);

        setUp.Unlock = true;
        var crewMember = DataContainer.instance.playerData.shipCrewData.shipCrewMembers.First(c => c.shipMemberType == currentMemberType);

        // All of this member's setups are cleared before the bought one is marked, so only the new
        // setup stays current. CrewMemberInfo displays that setup.
        foreach (var item in crewMember.setup)
        {
            item.Current = false;
        }

        setUp.Current = true;
        GetComponentInParent<UpgradeMaster>().UpdateMembersInfo();
        DataContainer.instance.SaveData.Save();

        AchievemntsData.CheckAchievement(AchievementType.HireAssistent);

        MenuManager.instance.tutorPopup.gameObject.SetActive(true);
        MenuManager.instance.tutorPopup.tutorText.text = "New Mate for the Crew!";
    }

    /// <summary>
    /// Covers only armor, speed, damage and reload time. Any other bonus type yields an empty
    /// prefix, so only the value is shown.
    /// </summary>
    string GetText(CrewData.ShipCrewMember.SetUp.Bonus bonus)
    {
        string resultText = string.Empty;

        switch (bonus.bonusType)
        {

            case StatType.armor:
                resultText = "Armor +";
                break;
            case StatType.speed:
                resultText = "Speed +";
                break;
            case StatType.damage:
                resultText = "Damage +";
                break;

            case StatType.reloadTime:
                resultText = "Reloading ";
                break;
        }

        return resultText;
    }

    private void Update()
    {
    }

}
