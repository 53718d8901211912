/*
 * Asset holding the ordered list of ranks; CheckRank promotes the current rank by one step when
 * the player's Exp reaches the next rank's exp threshold.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "RanksData", menuName = "Data/RanksData")]
public class RanksData : ScriptableObject
{

    public Rank[] ranks;

    public void CheckRank()
    {
        // Stops at Length-1 so ranks[i + 1] stays in range; with zero or one rank nothing happens.
        for (int i = 0; i < ranks.Length-1; i++)
        {
            if(ranks[i].IsCurrent && DataContainer.instance.playerData.Exp >= ranks[i + 1].exp)
            {
                Debug.Log(ranks[i].name);
                Debug.Log(ranks[i + 1].name);
                ranks[i].IsCurrent = false;
                ranks[i+1].IsCurrent = true;
                if(GameManager.Instance != null)
                {
                    GameManager.Instance.ShowPopupInfo("One more step forward! Keep it up, me boy!", Color.white, false);
                }
                
                // i == 1 is the promotion from the second rank to the third.
                if(i == 1)
                {
                    AchievemntsData.CheckAchievement(AchievementType.LvlUp);
                }
                // Only one promotion per call: with thresholds 0, 100, 300 and Exp 350, the first
                // call reaches index 1 and a second call is needed for index 2.
                return;
            }
        }
    }

}

[System.Serializable]
public class Rank
{
    public string name;
    public float exp;
    /// <summary>
    /// Private without SerializeField, so Unity does not store this flag with the asset.
    /// </summary>
    private bool _isCurrent;
    public bool IsCurrent
    { get {
            return _isCurrent;
        }
        set {
            _isCurrent = value;
        }
    }
    public Sprite icon;
    
}

[System.Serializable]
public class RankSave
{
    public bool isCurrent;
}
