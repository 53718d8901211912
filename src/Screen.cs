/*
 * Menu screen that refreshes the gold labels when it is enabled and whenever Open is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class Screen : MonoBehaviour
{
    void OnEnable()
    {
        MenuManager.instance.UpdateGoldLabels();
    }

    public void Open(bool enable)
    {
        MenuManager.instance.UpdateGoldLabels();
        gameObject.SetActive(enable);
    }
}
