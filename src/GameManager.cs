using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Game-scene controller. Start launches the story mission or the open world by the player's game
/// mode; Win and Lose end a mission and open the win or lose panel.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    public GameShip playerShip;
    public List<GameShip> allGameShips = new List<GameShip>();

    // Map mark sprites: 0 Pirates, 1 Police, 2 Traders, 4 the player, 5 an open-world mission target.
    public Sprite[] mapMarks;

    public Camera mainCamera;
    public AudioSource exlosionSnd;
    public PopupInfo popupInfo;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        if (DataContainer.instance.playerData.currentGameMode == GameMode.Missions)
        {
            StoryMissionsManager.Instance.Init();
        }
        else
        {
            OpenWorldManager.Instance.Init();
        }
    }

    public void ShowPopupInfo(string text, Color color)
    {
        popupInfo.Show(text, color);
    }

    /// <summary>
    /// timeIndependent true shows the text in white on unscaled time, so it also fades while a panel
    /// pauses the game; false is the same as the two-argument call.
    /// </summary>
    public void ShowPopupInfo(string text, Color color, bool timeIndependent)
    {
        if (timeIndependent)
        {
            popupInfo.ShowTimeIndependent(text);
        }
        else
        {
            popupInfo.Show(text, color);
        }
    }

    public void RemoveFromAllShips(GameShip ship)
    {
        allGameShips.Remove(ship);
    }

    /// <summary>
    /// Pays the current mission's reward, unlocks the next story mission, counts the achievement,
    /// saves and opens the win panel. WinScreen on that panel offers the same reward once more for
    /// the rewarded ad.
    /// </summary>
    public void Win()
    {
        PlayerData playerData = DataContainer.instance.playerData;
        int reward;
        bool hasNext = true;

        if (playerData.currentGameMode == GameMode.Missions)
        {
            reward = (int)StoryMissionsManager.Instance.currentGameMission.reward;

            int next = playerData.currentMission + 1;
            hasNext = next < playerData.missionData.missions.Length;
            if (hasNext)
            {
                playerData.missionData.missions[next].Unlock = true;
            }
            AchievemntsData.CheckAchievement(AchievementType.CompliteStoryMissions);
        }
        else
        {
            reward = (int)OpenWorldMissionManager.Instance.currentMission.reward;
            AchievemntsData.CheckAchievement(AchievementType.CompliteOpenWorldMissions);
        }

        playerData.gold += reward;
        DataContainer.instance.SaveData.Save();

        GuiManager.instance.reward.text = reward.ToString();
        // In the open world Next is labelled RETURN and is always shown.
        GuiManager.instance.winPanel.Open(hasNext);
    }

    public void Lose()
    {
        GuiManager.instance.losePanel.Open(false);
    }
}
