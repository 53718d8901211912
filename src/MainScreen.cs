using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Main menu screen whose buttons are wired once in Awake. Missions opens MenuManager's missions
/// screen, and shipyard opens the shipyard screen.
/// </summary>
public class MainScreen : Screen
{

    [SerializeField] Button _missionsButton;
    [SerializeField] Button _openWorldButton;
    [SerializeField] Button _shipyardButton;

    void Awake()
    {
        _missionsButton.onClick.AddListener(() => 
        {
            MenuManager.instance.OpenScreen(MenuManager.instance.missionsScreen);
        });

        _openWorldButton.onClick.AddListener(() => 
        {
        });

        _shipyardButton.onClick.AddListener(() => 
        {
            MenuManager.instance.OpenScreen(MenuManager.instance.shipyardScreen);
        });
    }

    private void Update()
    {
    }

}
