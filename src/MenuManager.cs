/*
 * Drives the main menu. Awake sets the singleton and wires the missions and open-world buttons.
 * Start makes the ship named Fortuna current, refreshes the gold labels and sends a notification.
 * Screens are switched by hiding all six and opening one, and entering the game saves data before
 * loading the Game scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    #region Instance

    /// <summary>
    /// Assigned in Awake, and Screen components read it when they are enabled or opened.
    /// </summary>
    public static MenuManager instance;

    #endregion

    #region SerializeFields

    [Header("Menus")]
    public Screen mainScreen;
    public Screen missionsScreen;
    public Screen openWorldScreen;
    public Screen shipyardScreen;
    public Screen upgradeScreen;
    public Screen prepareScreen;

    [Header("Main screen buttons")]
    public Button missonsButton;
    public Button openWorldButton;

    [Header("BattleField screen buttons")]
    public Button one;
    public Button two;
    public Button three;
    public Button four;

    [Space]
    public PlayerData playerData;


    [Header("Bonus icons")]
    public Sprite[] bonusIcons;

    [Header("Earn buttons")]
    public Button earnMoneyButton;
    public Button spinButton;
    [Space]
    public Text[] gold;
    public GameObject loading;

    public TutorPopup tutorPopup;

    #endregion

    /// <summary>
    /// Every refresh also saves the player data, so each label update writes the save.
    /// </summary>
    public void UpdateGoldLabels()
    {
        Debug.Log("Update Gold");
        foreach (var item in gold)
        {
            item.text = DataContainer.instance.playerData.gold.ToString();
        }

        DataContainer.instance.SaveData.Save();
    }

    private void Awake()
    {
        // Time.timeScale is global and survives scene loads, so setting it here undoes a zero
        // scale carried over from the game.
        Time.timeScale = 1;
        instance = this;

        missonsButton.onClick.AddListener(() => OpenScreen(missionsScreen));
        openWorldButton.onClick.AddListener(() =>
        {
            // The mode is set before ToGame saves the data and loads the scene.
            DataContainer.instance.playerData.currentGameMode = GameMode.OpenWorld;
            ToGame();
        });

        

    }

    public void OpenScreen(Screen screen)
    {
        CloseAll();
        screen.Open(true);
    }

    private void CloseAll()
    {
        foreach (var item in new[] { mainScreen, missionsScreen, openWorldScreen, shipyardScreen, upgradeScreen, prepareScreen })
        {
            // Null entries are skipped, so unassigned screen slots are allowed.
            if (item != null) item.gameObject.SetActive(false);
        }
    }

    public void ToGame()
    {
        loading.SetActive(true);
        DataContainer.instance.SaveData.Save();
        SceneManager.LoadScene("Game");
    }

    public void ToTutor()
    {
        
    }

    void Start()
    {
        // Names are trimmed before comparing, and First throws if no ship is named Fortuna.
        DataContainer.instance.playerData.currentPlayerShip =
            DataContainer.instance.playerData.shipData.ships.First(x => x.shipName.Trim() == "Fortuna");
        UpdateGoldLabels();

        if (Debug.isDebugBuild)
        {
            foreach (var item in DataContainer.instance.playerData.missionData.missions)
            {
            }
        }
        GM_Notifications.instance.SendNotification(string.Empty, "AAARRRGGGGHHH! Pirates are waiting you, captain!", 86400);
    }
    

    void Update()
    {
        
    }
}
