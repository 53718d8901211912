/*
 * Shows which setup of one crew member type is currently active. Init finds the member by type and
 * the setup marked Current, which BuyCrewMember sets when it hires one. With no current setup, the
 * avatar is hidden and the slot shows a plus image or, lacking one, is dimmed to half alpha. With
 * a current setup, it shows the avatar, the title and the first two bonus icons.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class CrewMemberInfo : MonoBehaviour
{
    public CrewData.ShipCrewMember.ShipCrewMemberType shipMemberType;
    public Image avatar;
    public Image iconBonus1;
    public Image iconBonus2;
    public Text valueBonus1;
    public Text valueBonus2;

    public Image plus;

    public Text memberName;

    void Start()
    {

    }

    public void Init()
    {
        // First throws if the player data has no member of this type. FirstOrDefault returns null
        // when no setup is current.
        var crewMember = DataContainer.instance.playerData.shipCrewData.shipCrewMembers.First(c => c.shipMemberType == shipMemberType);
        var setup = crewMember.setup.FirstOrDefault(x => x.Current);

        if (setup == null)
        {
            avatar.gameObject.SetActive(false);
            Debug.Log(shipMemberType);
            Debug.Log("!!!!!!!!!");
            // Slots without a plus image signal the empty state through transparency, so a
            // CanvasGroup is required on them.
            if (plus != null)
            {
                plus.gameObject.SetActive(true);
            }
            else
            {
                GetComponent<CanvasGroup>().alpha = 0.5f;
            }
        }
        else
        {
            avatar.gameObject.SetActive(true);
            avatar.overrideSprite = setup.avatar;
            Debug.Log("@@@@@@@@@@@");
            if (plus != null)
            {

                plus.gameObject.SetActive(false);
            }
            else
            {
                GetComponent<CanvasGroup>().alpha = 1;
            }

            SetName(setup);
            SetIcons(setup);
        }
    }

    void SetName(CrewData.ShipCrewMember.SetUp setup)
    {
        string name = string.Empty;

        switch (shipMemberType)
        {
            case CrewData.ShipCrewMember.ShipCrewMemberType.Boatswain:
                name = "BOATSWAIN";
                break;
            case CrewData.ShipCrewMember.ShipCrewMemberType.Quartermaster:
                name = "QUARTERMASTER";
                break;
            case CrewData.ShipCrewMember.ShipCrewMemberType.Gunner:
                name = "CANONEER";
                break;
            case CrewData.ShipCrewMember.ShipCrewMemberType.Navigator:
                name = "NAVIGATOR";
                break;

        }

        memberName.text = name;
    }

    void SetIcons(CrewData.ShipCrewMember.SetUp setup)
    {
        int i = 0;

        Sprite sprite = null;

        // Icon indexes into MenuManager.bonusIcons are armor 0, damage 1, reload time 2 and speed
        // 3. An unlisted type keeps the sprite from the previous bonus, or null on the first. Only
        // the first two bonuses reach the UI, and later ones are counted but ignored.
        foreach (var bonus in setup.bonus)
        {
            switch (bonus.bonusType)
            {
                case StatType.armor:
                    sprite = MenuManager.instance.bonusIcons[0];
                    break;
                case StatType.damage:
                    sprite = MenuManager.instance.bonusIcons[1];
                    break;
                case StatType.reloadTime:
                    sprite = MenuManager.instance.bonusIcons[2];
                    break;
                case StatType.speed:
                    sprite = MenuManager.instance.bonusIcons[3];
                    break;
            }

            if (i == 0)
            {
                iconBonus1.overrideSprite = sprite;

            }
            else if (i == 1)
            {
                iconBonus2.overrideSprite = sprite;
            }

            i++;
        }
    }

    private void Update()
    {

    }
}
