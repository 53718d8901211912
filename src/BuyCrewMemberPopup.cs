/*
 * Popup for hiring a crew member of one type. On enable it sets the title from
 * currentCrewMemberType and passes that type to every BuyCrewMember entry, so the type must be
 * assigned before the popup is activated. ClosePopup logs and hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyCrewMemberPopup : MonoBehaviour
{
    [Header("Crew popup")]
    public CrewData.ShipCrewMember.ShipCrewMemberType currentCrewMemberType;
    public Button cancelButton;
    public Button buyButton;
    public Button selectButton;
    public Text price;
    public Text nameMember;
    public Image bonusIcon1;
    public Image bonusIcon2;
    public Text bonusValue1;
    public Text bonusValue2;
    public Image avatar;
    public Sprite[] avatarSprites;
    private int currentMemberInfo;

    public Text memberTypeName;

    public BuyCrewMember[] buyCrewMember;

    private void Start()
    {

    }
    /// <summary>
    /// Gunner is shown with the title "CANONEER". An unlisted type leaves the previous title in
    /// place.
    /// </summary>
    void GetName()
    {
        switch (currentCrewMemberType)
        {
            case CrewData.ShipCrewMember.ShipCrewMemberType.Boatswain:
                nameMember.text = "BOATSWAIN";
                break;
            case CrewData.ShipCrewMember.ShipCrewMemberType.Quartermaster:
                nameMember.text = "QUARTERMASTER";
                break;
            case CrewData.ShipCrewMember.ShipCrewMemberType.Gunner:
                nameMember.text = "CANONEER";
                break;
            case CrewData.ShipCrewMember.ShipCrewMemberType.Navigator:
                nameMember.text = "NAVIGATOR";
                break;

        }
    }

    void OnEnable()
    {
        GetName();

        // Every entry builds its own view from the same member type, each picking its setup by
        // sibling position.
        foreach (var item in buyCrewMember)
        {
            item.Init(currentCrewMemberType);
        }
    }

    private void ClosePopup()
    {
        Debug.Log("CLOSE POPUP");
        gameObject.SetActive(false);
    }

}
