using UnityEngine;
using UnityEngine.UI;

public class WinScreen : MonoBehaviour
{
    public Button doubleRewardButton;
    private bool rewardClicked;
    private int reward;
    private float money_anim_time = 1f;
    void Start()
    {


    }

    void Update()
    {

    }

    public void OnEnable()
    {
        if (DataContainer.instance.playerData.currentGameMode == GameMode.Missions)
        {
            reward = (int)StoryMissionsManager.Instance.currentGameMission.reward;
        }
        else
        {
            reward = (int)OpenWorldMissionManager.Instance.currentMission.reward;
        }

        rewardClicked = false;
        doubleRewardButton.gameObject.SetActive(true);
        doubleRewardButton.onClick.RemoveAllListeners();

        doubleRewardButton.gameObject.SetActive(GMHZ_Show.IncentivizedAvailable);
        GMHZ_Show.IncentivizedComplited += GiveReward;

        doubleRewardButton.onClick.AddListener(delegate {
            rewardClicked = true;
            GMHZ_Show.Instance.ShowIncentivized();
            doubleRewardButton.gameObject.SetActive(false);
            #if UNITY_EDITOR
            GiveReward();
            #endif
        });

    }

    public void OnDisable()
    {
        GMHZ_Show.IncentivizedComplited -= GiveReward;
    }

    [ContextMenu("Double reward")]
    void GiveReward()
    {
        GMHZ_Show.IncentivizedComplited -= GiveReward;
        DataContainer.instance.playerData.gold += reward;
        if (reward != 0) {
            StartCoroutine(cr_MoneyTick());
        }
    }
    System.Collections.IEnumerator cr_MoneyTick() {
        float t = 0;
        int val_at_tick = reward;
        while (t < money_anim_time) {
            float percent = t / money_anim_time;
            val_at_tick = (int)(reward * (1 + percent));
            GuiManager.instance.reward.text = val_at_tick.ToString();
            t += 0.01f;
            yield return null;
        }
        GuiManager.instance.reward.text = (reward * 2).ToString();
    }
}
