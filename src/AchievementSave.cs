/// <summary>
/// Serializable record of an achievement's progress amount and whether it is unlocked.
/// </summary>
[System.Serializable]
public class AchievementSave
{
    public int amount;
    public bool unlock;
}
