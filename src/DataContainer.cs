/*
 * Scene singleton that exposes the player data asset and loads saved progress as soon as it wakes.
 */
using UnityEngine;

public class DataContainer : MonoBehaviour
{
    public static DataContainer instance;
    public PlayerData playerData;

    public SaveDataContainer SaveData;

	protected void Awake()
	{
		// instance is assigned before Init because loading reaches playerData through
		// DataContainer.instance.
		instance = this;
		SaveData.Init();
	}

	void Start()
    {
	
	}

	void Update()
    {
	}
}
