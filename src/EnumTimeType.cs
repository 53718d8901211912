/// <summary>
/// Time units from seconds up to days, in ascending order.
/// </summary>
public enum EnumTimeType
{
    Seconds,
    Minutes,
    Hours,
    Days
}
