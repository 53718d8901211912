using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Profile row for one achievement. Its sibling index is the achievement index, so the rows'
/// order must match the achievement list.
/// </summary>
public class AchievementElem : MonoBehaviour
{
    public Text nameText;
    public Text descriptionText;
    public Text progressText;
    public Image unlockImage;

    private int _id;

    public void Init()
    {
        _id = transform.GetSiblingIndex();
        Achievement achievement = DataContainer.instance.playerData.achievemntsData.achievement[_id];

        nameText.text = achievement.name;
        descriptionText.text = achievement.description;
        progressText.text = achievement.ActionAmount + "/" + achievement.actionsRequired;
        unlockImage.gameObject.SetActive(achievement.AchievementUnlock);
    }
}
