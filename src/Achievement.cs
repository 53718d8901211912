/// <summary>
/// One achievement: counts the player's actions of its type and unlocks when the count reaches
/// actionsRequired. Amount and unlock state are not part of the asset; the save keeps them.
/// </summary>
[System.Serializable]
public class Achievement
{
    public AchievementType achievementType;
    public string name;
    public string description;
    public int actionsRequired;

    private int _actionAmount;
    private bool _achievementUnlock;

    public int ActionAmount { get { return _actionAmount; } set { _actionAmount = value; } }
    public bool AchievementUnlock { get { return _achievementUnlock; } set { _achievementUnlock = value; } }

    /// <summary>
    /// Counts one action. An unlocked achievement stops counting.
    /// </summary>
    public void IncrementAction()
    {
        if (_achievementUnlock)
        {
            return;
        }

        _actionAmount++;
        if (_actionAmount >= actionsRequired)
        {
            _achievementUnlock = true;
        }
    }
}
