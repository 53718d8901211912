/*
 * Asset listing every ship; its order is the index used by saving and loading.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ShipData", menuName = "Data/ShipData")]
public class ShipData : ScriptableObject
{
    public ShipProps[] ships;
}
