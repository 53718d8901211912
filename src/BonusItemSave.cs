/// <summary>
/// Serializable record holding only whether the bonus item has been unlocked.
/// </summary>
[System.Serializable]
public class BonusItemSave
{
    public bool unlock;
}
