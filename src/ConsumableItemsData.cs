/*
 * Asset holding three consumable supplies (food, cannonballs and powder), each with a price, a
 * maximum value and a runtime amount.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ConsumableItemsData", menuName = "Data/ConsumableItemsData")]
public class ConsumableItemsData : ScriptableObject
{
    public ConsumableItem food;
    public ConsumableItem cannonballs;
    public ConsumableItem powder;
}

[System.Serializable]
public class ConsumableItem
{
    public float price;
    public int maxValue;
    private int _amount;
    public int Amount
    {
        get { return _amount; }
        // Negative values are clamped to zero, so setting -3 stores 0. maxValue is not enforced
        // here.
        set { _amount = value;
        if(_amount <0)
            {
                _amount = 0;
            }

        }
    }

}
