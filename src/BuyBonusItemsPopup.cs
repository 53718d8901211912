/*
 * Refreshes all buy-bonus elements whenever the popup is shown. Its public Init also lets an
 * element refresh all of them after a purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyBonusItemsPopup : MonoBehaviour
{
    public BuyBonusItemElem[] elems;

    private void OnEnable() 
    {
        Init();
    }

    public void Init()
    {
        foreach (var elem in elems)
        {
            elem.Init();
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
