/*
 * One mission button whose sibling position is its mission index. Each time it is enabled, it sets
 * its label, dims and disables itself when the mission is locked, and on click it stores Missions
 * mode and this index as the current mission.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
    public Button button;
    public Image block_image;
    public Text label;

    bool opened;
    public int id;
    int curLine;

    public void OnEnable()
    {
        // For example, sibling index 0 is mission 0 and is labelled "MISSION 1".
        id = transform.GetSiblingIndex();
        label.text = "MISSION " + (id + 1).ToString();

        if (DataContainer.instance.playerData.missionData.missions[id].Unlock)
        {
            GetComponent<CanvasGroup>().alpha = 1;
            GetComponent<Button>().interactable = true;
        }

        else
        {
            GetComponent<CanvasGroup>().alpha = 0.5f;
            GetComponent<Button>().interactable = false;
        }

        // OnEnable can run repeatedly, including from LevelButtonsList, so old listeners are
        // cleared to keep one click handler.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(() =>
        {
            Debug.Log("LEVEl BUTTON");
            DataContainer.instance.playerData.currentGameMode = GameMode.Missions;
            DataContainer.instance.playerData.currentMission = id;
        });

    }

}
