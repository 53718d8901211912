using UnityEngine;

/// <summary>
/// The player's armor on the HUD: a bar like the one over a unit, in the colour its fill already has.
/// </summary>
public class IngameTankInfo : ArmorIndicator
{
    public void Init(float max)
    {
        Init(max, fill != null ? fill.color : Color.white);
    }
}
