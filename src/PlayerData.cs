/*
 * Asset that gathers every data asset the game uses, along with the player's gold, experience,
 * current mission, ship and game mode. The beast and police kill counters show a popup on every
 * third kill. Every write to Exp asks ranksData to check the player's rank again.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "PlayerData", menuName = "Data/PlayerData")]
public class PlayerData : ScriptableObject
{
    public float gold;
	[Header("Data")]
	public UpgradeData upgradeData;
	public CrewData shipCrewData;
	public ShipData shipData;
    public MissionData missionData;
    public BonusItems bonusItemsData;
    public ConsumableItemsData consumableItems;
    public AchievemntsData achievemntsData;
    public RanksData ranksData;

    public int currentMission;
    public ShipProps currentPlayerShip;

    private int _beastsCount;
    private int _policeCount;

    public GameMode currentGameMode;

    public int BeastsCount { get { return _beastsCount; } set { _beastsCount = value;
    // A popup appears at counts 3, 6, 9 and so on. Zero is excluded, and the null check skips the
    // popup when no GameManager exists.
    if(_beastsCount != 0 && _beastsCount%3 ==0 && GameManager.Instance != null)
            {
                                GameManager.Instance.ShowPopupInfo("One sea Beast less! Well done!" ,Color.white,false);
            }
    } }
    public int PoliceCount { get { return _policeCount; } set { _policeCount = value;
            if (_policeCount != 0 && _policeCount % 3 == 0 && GameManager.Instance != null)
            {
                GameManager.Instance.ShowPopupInfo("Yarr! To the Bottom, you Dogs!",Color.white,false);
            }
        }
    }

    [ContextMenu("GET EXP")]
    public void GetExp()
    {
        // This goes through the Exp setter, so a rank check runs.
        Exp +=50;
    }
    private float _exp;
    /// <summary>
    /// Every assignment calls CheckRank, including the writes in the save container, so ranksData
    /// must be assigned before Exp is set.
    /// </summary>
    public float Exp { get { return _exp; } set { _exp = value;
            ranksData.CheckRank();
        } }
}
