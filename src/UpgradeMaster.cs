/*
 * Manages the crew panel. On Start it initialises every crew member entry and makes a click on one
 * open the purchase popup set to that member's type. UpdateMembersInfo re-initialises the entries
 * when it is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeMaster : MonoBehaviour
{
    
    public BuyCrewMemberPopup crewMemberPopup;

    public CrewMemberInfo[] crewMembers;

    public CrewData.ShipCrewMember.ShipCrewMemberType currentCrewMember;

    public Image tankAvatar;
    public GameObject upgradeBlock;

    // Use this for initialization
    void Start()
    {
        foreach (var item in crewMembers)
        {
            item.Init();
            // Each crew entry must carry a Button component. The foreach variable is fresh per
            // iteration, so every listener keeps its own member type.
            item.GetComponent<Button>().onClick.AddListener(()=>OpenBuyMemberPopup(item.shipMemberType));
        }
    }

    void OnEnable()
    {
    }

    public void UpdateMembersInfo()
    {
        foreach(var item in crewMembers)
        {
            item.Init();
        }
    }

    public void OpenBuyMemberPopup(CrewData.ShipCrewMember.ShipCrewMemberType currentCrewMember)
    {
        // The type is set before the popup is activated, so the popup can read it when it is
        // enabled.
        crewMemberPopup.currentCrewMemberType = currentCrewMember;
        crewMemberPopup.gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
