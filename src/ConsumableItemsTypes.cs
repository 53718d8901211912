/// <summary>
/// Kinds of consumable supplies: food, powder and cannonballs.
/// </summary>
public enum ConsumableItemsTypes
{
    Food,
    Powder,
    Cannonballs
}
