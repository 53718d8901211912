using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's armor on the HUD: fills `fill` by Value / max.
/// </summary>
public class IngameTankInfo : MonoBehaviour
{
    public Image fill;

    private float _max;
    private float _value;

    public float Value
    {
        get { return _value; }
        set
        {
            _value = value;
            if (fill != null)
            {
                fill.fillAmount = _max > 0 ? _value / _max : 0;
            }
        }
    }

    public void Init(float max)
    {
        _max = max;
        Value = max;
    }
}
