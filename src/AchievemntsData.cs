using UnityEngine;

[CreateAssetMenu(fileName = "AchievemntsData", menuName = "Data/AchievemntsData")]
public class AchievemntsData : ScriptableObject
{
    public Achievement[] achievement;

    /// <summary>
    /// Counts one action for every achievement of the given type in the player's data.
    /// </summary>
    public static void CheckAchievement(AchievementType type)
    {
        foreach (var item in DataContainer.instance.playerData.achievemntsData.achievement)
        {
            if (item.achievementType == type)
            {
                item.IncrementAction();
            }
        }
    }
}
