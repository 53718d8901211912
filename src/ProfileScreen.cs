/*
 * Refreshes the profile panel each time it is enabled. It initialises the bonus item and
 * achievement elements, then shows the rank name and the experience progress toward the next rank.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ProfileScreen : MonoBehaviour
{
    [Header("Rank block")]
    public Text rankName;
    public Text expText;
    public Image expSlider;

    [Header("Bonus items block")]
    public BonusItemElem[] bonusItems;
    public BuyBonusItemsPopup bonusItemsPopup;

    [Header("Achievements")]
    public GameObject achievementPref;
    public List<AchievementElem> achievementElems;
    public GameObject achievementContainer;

    

    // Use this for initialization
    void Start()
    {
        
    }

    void OnEnable()
    {
        Init();
    }

    void Init()
    {
        foreach (var item in bonusItems)
        {
            item.Init();
        }

        foreach (var item in achievementElems)
        {
            item.Init();
        }

        int currentRankID = DataContainer.instance.playerData.ranksData.ranks.ToList().FindIndex(x => x.IsCurrent);
        // Below rank index 14 the next rank's threshold is used, and from 14 on the current rank's
        // own threshold. For example, current 3 reads ranks[4].exp, while current 14 reads
        // ranks[14].exp.
        int index = currentRankID < 14 ? 1 : 0;
        
        float nextLevel = DataContainer.instance.playerData.ranksData.ranks[currentRankID+index].exp;

        expText.text = DataContainer.instance.playerData.Exp + "/" + nextLevel;
        // This is float division, so 300 experience of a 1200 threshold fills a quarter of the
        // bar.
        expSlider.fillAmount = DataContainer.instance.playerData.Exp/nextLevel;
        rankName.text = DataContainer.instance.playerData.ranksData.ranks[currentRankID].name;



    }

    void Update()
    {
        
    }
}
