/*
 * Asset holding the list of bonus items, each with a stat bonus, price and sprite; the unlock flag
 * is runtime-only and is saved and restored by SaveDataContainer by array index.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "BonusItems", menuName = "Data/BonusItems")]
public class BonusItems : ScriptableObject
{
    public BonusItem[] bonusItems;
}
[System.Serializable]
public class BonusItem
{
    public enum StatType { armor, speed, damage, reloadTime, provision, reward }

    public string name;
    public string description;
    public float bonusValue;
    public StatType bonusType;
    public Sprite itemImage;
    public int price;
    private bool _unlock;

    public bool Unlock { get { return _unlock; } set { _unlock = value; } }
}
