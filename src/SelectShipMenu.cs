/*
 * Builds one shop block per ship in the player data under the grid when enabled. It destroys the
 * grid's children when disabled, so the list is rebuilt every time the menu is shown.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class SelectShipMenu : MonoBehaviour
{
    [Header("For instantiate")]
    public ShopBlock shopBlock;
    public Transform grid;

    private int selectedShip;


    void Start()
    {
    }

    void OnEnable()
    {
        CreateBlocks();
    }

    void OnDisable()
    {
        ClearBlocks();
    }

    private void CreateBlocks()
    {
        List<ShipProps> list = DataContainer.instance.playerData.shipData.ships.ToList();
        for (int i = 0; i < list.Count; i++)
        {
            ShopBlock shop = Instantiate(shopBlock);
            shop.transform.SetParent(grid);
            shop.Init(list[i].shipName);
        }
    }

    private void ClearBlocks()
    {
        // Destroy takes effect after the current frame, so the children are still present while
        // this loop walks them.
        foreach (Transform item in grid)
        {
            Destroy(item.gameObject);
        }
    }

    private ShipProps GetShipByName(string name)
    {
        return DataContainer.instance.playerData.shipData.ships.First(x => x.shipName.Trim() == name.Trim());
    }
}
