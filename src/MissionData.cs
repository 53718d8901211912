/*
 * Asset listing the missions, plus MissionSave, the serializable form of each mission's
 * runtime-only unlock flag.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "MissionData", menuName = "Data/MissionData")]
public class MissionData : ScriptableObject
{
    [SerializeField]
    public Mission[] missions;
 
    void Start()
    {
	}

    void Update()
    {
        
    }
}

[System.Serializable]
public class MissionSave
{
    public bool unlock;
}
[System.Serializable]
public class Mission
{
    private bool _unlock;

    public bool Unlock { get { return _unlock; } set { _unlock = value; } }
}
