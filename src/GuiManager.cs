using TalroDor.VSRATE;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Game-scene UI: the HUD buttons, the pause, win and lose panels and the port shop. Every button
/// gets its listener here in Start, so the scene only has to set the fields.
/// </summary>
public class GuiManager : MonoBehaviour
{
    public static GuiManager instance;

    [Header("HUD")]
    public Text pauseMissionText;
    public Image cdImage;
    public Button fireButton;
    public Button sailUpButton;
    public Button sailDownButton;
    public Button pauseButton;

    [Header("Panels")]
    public PopupPanel pausePanel;
    public PopupPanel winPanel;
    public PopupPanel losePanel;
    // The win panel's Next button (winPanel.buttonNext); its first child holds the label Text.
    public Button nextButton;
    public Text reward;

    [Header("Shop")]
    public GameObject shopPopup;
    public Text shopGold;
    public Button shopClose;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        fireButton.onClick.AddListener(Fire);
        sailUpButton.onClick.AddListener(() => GameManager.Instance.playerShip.ShipController.RaiseSail());
        sailDownButton.onClick.AddListener(() => GameManager.Instance.playerShip.ShipController.LowerSail());
        pauseButton.onClick.AddListener(() => pausePanel.Open(false));

        WirePanel(pausePanel);
        WirePanel(winPanel);
        WirePanel(losePanel);

        shopClose.onClick.AddListener(() => shopPopup.SetActive(false));
    }

    /// <summary>
    /// Panels differ in which buttons they have, so unset ones are skipped.
    /// </summary>
    void WirePanel(PopupPanel panel)
    {
        if (panel.buttonResume != null) panel.buttonResume.onClick.AddListener(panel.Close);
        if (panel.buttonMenu != null) panel.buttonMenu.onClick.AddListener(ToMenu);
        if (panel.buttonRestart != null) panel.buttonRestart.onClick.AddListener(Restart);
        if (panel.buttonNext != null) panel.buttonNext.onClick.AddListener(Next);
        if (panel.buttonRateUs != null) panel.buttonRateUs.onClick.AddListener(RateUs);
    }

    void Fire()
    {
        // The broadside fires toward where the camera looks.
        GameManager.Instance.playerShip.Fire(GameManager.Instance.mainCamera.transform.forward);
    }

    void ToMenu()
    {
        DataContainer.instance.SaveData.Save();
        SceneManager.LoadScene("Menu");
    }

    /// <summary>
    /// The player data still holds the same mode and mission, so reloading replays them.
    /// </summary>
    void Restart()
    {
        DataContainer.instance.SaveData.Save();
        SceneManager.LoadScene("Game");
    }

    /// <summary>
    /// Story: loads the next mission. Open world (labelled RETURN): closes the win panel and sailing
    /// goes on.
    /// </summary>
    void Next()
    {
        if (DataContainer.instance.playerData.currentGameMode == GameMode.Missions)
        {
            DataContainer.instance.playerData.currentMission++;
            DataContainer.instance.SaveData.Save();
            SceneManager.LoadScene("Game");
        }
        else
        {
            winPanel.Close();
        }
    }

    void RateUs()
    {
        RateUsManager.ShowRateUs(true);
    }

    public void UpdateShopGold()
    {
        shopGold.text = DataContainer.instance.playerData.gold.ToString();
    }
}
