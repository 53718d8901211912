using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The armor bar over a unit: fills `fill` by Value / max in the colour given at Init.
/// </summary>
public class ArmorIndicator : MonoBehaviour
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
            fill.fillAmount = _max > 0 ? _value / _max : 0;
        }
    }

    public void Init(float max, Color color)
    {
        _max = max;
        fill.color = color;
        Value = max;
    }
}
