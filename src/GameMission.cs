/*
 * Base for story missions. Init shows the description, resets the target list, registers this
 * mission as current, adds the reward bonus and spawns the player. Subclasses then spawn units and
 * attach callbacks. Each activated target calls IncrementRequiredActions, and when the count
 * reaches actionRequired the game is won and missionComplete fires.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MissionSpawnUnits
{
    public TeamType team;
    public GameObject prefab;
    public SpawnPoint whereSpawn;
    public bool isTarget = false;
    public bool isWaiting = false;

}
public class GameMission : MonoBehaviour
{
    public string description;
    public float reward;
    public List<ITarget> _targets;
    /// <summary>
    /// The count is compared with actionRequired for exact equality, so calls beyond that number
    /// never trigger a second win.
    /// </summary>
    private int _actionQuantity;
    public int actionRequired = 1;
    public SpawnPoint playerSpawnPoint;
    public MissionSpawnUnits[] unitsForSpawn;

    public System.Action missionComplete;

    public virtual void Init()
    {
        if (description != string.Empty)
        {
            GameManager.Instance.ShowPopupInfo(description, Color.white);
        }

        // The list is recreated here, so subclasses must add targets after base.Init returns.
        _targets = new List<ITarget>();
        StoryMissionsManager.Instance.currentGameMission = this;
        // First throws if no bonus item has the reward type. For example, a reward of 500 becomes
        // 3500 when that item is unlocked, and the bonus is added again on every Init.
        StoryMissionsManager.Instance.currentGameMission.reward += DataContainer.instance.playerData.bonusItemsData.bonusItems.First(x => x.bonusType == BonusItem.StatType.reward).Unlock ? 3000 : 0;
        GuiManager.instance.pauseMissionText.text = StoryMissionsManager.Instance.currentGameMission.description;
        PlayerSpawn();
        GMHZ_Show.Instance.ShowNow();
    }

    internal void PlayerSpawn()
    {
        SpawnManager.Instance.PlayerSpawn(playerSpawnPoint);
    }

    internal void SpawnUnits()
    {
        for (int i = 0; i < unitsForSpawn.Length; i++)
        {
            SpawnManager.Instance.BotSpawn(unitsForSpawn[i].prefab, unitsForSpawn[i].team, unitsForSpawn[i].whereSpawn, unitsForSpawn[i].isTarget, this, unitsForSpawn[i].isWaiting);
        }
    }

    internal virtual void IncrementRequiredActions()
    {
        _actionQuantity++;
        CheckComplite();
    }

    void CheckComplite()
    {
        if (_actionQuantity == actionRequired)
        {
            // Win runs before any missionComplete listeners are called.
            GameManager.Instance.Win();
            
            if (missionComplete != null)
            {
                missionComplete();
            }
        }
    }

    public virtual void AddToTargets<T>(T target)
    {
        // Values that are not ITarget are only logged as errors and are never added.
        if (target is ITarget)
        {
            _targets.Add((ITarget)target);
        }
        else
        {
            Debug.LogError("Это не таргет");
        }
        Debug.Log(target);
    }

    internal virtual void InitTargetList()
    {
    }
}
