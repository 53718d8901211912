/*
 * Base for open-world missions. Init shows the description, resets the targets, shows the arrow
 * and registers with the open-world manager. When the action count reaches actionRequired, it
 * hides the arrow, relabels the next button RETURN and declares a win. It then reactivates the
 * quest givers and clears the pause text before firing missionComplete.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OpenWorldMission : MonoBehaviour
{
    public string description;
    public float reward;
    public List<ITarget> _targets;
    private int _actionQuantity;
    public int actionRequired = 1;

    public System.Action missionComplete;

    public virtual void Init()
    {
        if (description != string.Empty)
        {
            GameManager.Instance.ShowPopupInfo(description, Color.white);
        }

        // Subclasses add targets only after base.Init, because this replaces the list.
        _targets = new List<ITarget>();

        StoryMissionsManager.Instance.arrow.SetActive(true);
        OpenWorldMissionManager.Instance.currentMission = this;
        GuiManager.instance.pauseMissionText.text = OpenWorldMissionManager.Instance.currentMission.description;
        GMHZ_Show.Instance.ShowNow();
    }

    internal virtual void IncrementRequiredActions()
    {
        _actionQuantity++;
        CheckComplite();
    }

    void CheckComplite()
    {
        // Exact equality means completion runs once, on the call that reaches actionRequired.
        if (_actionQuantity == actionRequired)
        {
            StoryMissionsManager.Instance.arrow.SetActive(false);
            // Requires the next button's first child to carry a Text component.
            GuiManager.instance.nextButton.transform.GetChild(0).GetComponent<Text>().text = "RETURN";
            GameManager.Instance.Win();

            OpenWorldMissionManager.Instance.ActivateQuestGivers();
            GuiManager.instance.pauseMissionText.text = string.Empty;

            if (missionComplete != null)
            {
                missionComplete();
            }
        }
    }

    public virtual void AddToTargets<T>(T target)
    {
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
}
