/// <summary>
/// Stat kinds: armor, speed, damage and reload time.
/// </summary>
public enum StatType
{
    armor,
    speed,
    damage,
    reloadTime
}
