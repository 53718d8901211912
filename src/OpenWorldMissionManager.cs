using System;
using UnityEngine;

/// <summary>
/// Open-world quest flow. Entering a quest giver's point starts the mission at the same index in
/// missions and hides every quest giver until ActivateQuestGivers runs on completion.
/// </summary>
public class OpenWorldMissionManager : MonoBehaviour
{
    public QuestGiver[] questGivers;
    public OpenWorldMission[] missions;

    public OpenWorldMission currentMission;

    private static OpenWorldMissionManager _instance;

    public static OpenWorldMissionManager Instance
    {
        get
        {
            if (_instance == null) _instance = FindObjectOfType<OpenWorldMissionManager>();
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    public void Init()
    {
        foreach (var questGiver in questGivers)
        {
            questGiver.PlayerEnteredInTaskPoint += StartMission;
        }
        ActivateQuestGivers();
    }

    void StartMission(QuestGiver questGiver)
    {
        // Hiding the givers first keeps a second trigger from starting another mission.
        SetQuestGiversActive(false);

        // A fresh copy of the scene's mission each time, so a giver's mission can be played again.
        var mission = Instantiate(missions[Array.IndexOf(questGivers, questGiver)]);
        mission.gameObject.SetActive(true);
        mission.Init();
    }

    public void ActivateQuestGivers()
    {
        SetQuestGiversActive(true);
    }

    void SetQuestGiversActive(bool active)
    {
        foreach (var questGiver in questGivers)
        {
            questGiver.gameObject.SetActive(active);
        }
    }
}
