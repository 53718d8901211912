/*
 * Enables the story mission matching the saved mission number and turns an arrow toward that
 * mission's first target each frame. Init hides every port's armor indicator before enabling and
 * initializing the mission.
 */
using UnityEngine;

public class StoryMissionsManager : MonoBehaviour
{
    public GameMission[] missions;
    public GameObject arrow;

    private static StoryMissionsManager _instance;

    public GameMission currentGameMission;

    public static StoryMissionsManager Instance
    {
        get
        {
            if(_instance == null)
            {
                // Fallback scene search for when Instance is read before Awake has run.
                _instance = FindObjectOfType<StoryMissionsManager>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    public void Init()
    {
        if (DataContainer.instance.playerData.currentMission > 1)
        {
            arrow.SetActive(true);
        }

        var ports = FindObjectsOfType<GamePort>();

        foreach(var port in ports)
        {
            port.armorIndicator.gameObject.SetActive(false);

        }

        var missionIndex = DataContainer.instance.playerData.currentMission;
        // currentMission is used directly as the array index, so a value of 2 enables missions[2].
        this.missions[missionIndex].gameObject.SetActive(true);

        this.missions[missionIndex].Init();
    }

    void ArrowControl()
    {

        if(DataContainer.instance.playerData.currentGameMode == GameMode.Missions)
        {
            // Nothing in this class sets currentGameMission; until it is assigned, the arrow never
            // turns.
            if(this.currentGameMission != null)
            {
                // Only the first target is tracked; with no targets, the arrow keeps its last
                // facing.
                if (this.currentGameMission._targets.Count > 0)
                {
                    this.arrow.transform.LookAt(this.currentGameMission._targets[0].GetTransform());
                }
            }
        }
    }

    void Update()
    {
        ArrowControl();
    }
}
