/// <summary>
/// Mission goals: reach point, kill all, destroy port, find treasure.
/// </summary>
public enum MissionType
{
    ReachPoint,
    KillThemAll,
    DestroyPort,
    FindTreasure
}
