/*
 * Persists player progress to one binary file in the persistent data folder and restores it into
 * the data assets at startup. DataContainer calls Init on wake, which either loads the file or
 * resets every asset to defaults when the file is missing or fails to deserialize; quitting the
 * application saves. Saving copies each asset's runtime flags into parallel save arrays inside a
 * SaveData object, and loading copies them back by array index. The asset arrays must therefore
 * keep their order between sessions. Every method reaches the data through
 * DataContainer.instance.playerData.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class SaveDataContainer : MonoBehaviour
{
	/// <summary>
	/// The constant is appended directly to Application.persistentDataPath, which is why it begins
	/// with a slash.
	/// </summary>
	const string SavePath = "/DeadlyPirates_v_0_1.dat";

	[ContextMenu("Clear")]
	public void ClearData()
	{
		// This clears all PlayerPrefs and writes the current gold back to them. It then deletes
		// the save file and resets the assets; LoadDefault zeroes gold only after that copy.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetFloat("Gold", DataContainer.instance.playerData.gold);
		File.Delete(Application.persistentDataPath + SavePath);
		LoadDefault();
	}

	/// <summary>
	/// Must run after DataContainer.instance is set, since Load and LoadDefault dereference it.
	/// </summary>
	public void Init()
	{
		Debug.Log("INIT");
		Load();
	}

	public void Save()
	{
		Debug.Log("!!!!!!!!!!!!!!!!!");
		// Without a DataContainer nothing is written. Otherwise File.Create replaces any existing
		// file.
		if (DataContainer.instance == null)
			return;
		using (FileStream fileStream = File.Create(Application.persistentDataPath + SavePath))
		{
			BinaryFormatter bf = new BinaryFormatter();
			Debug.Log("<b>File saved at: </b>" + Application.persistentDataPath + SavePath);
			// Gold and Exp are copied as plain values. Each other section is built by its matching
			// Save helper from the live asset state.
			SaveData dataToSave = new SaveData()
			{
				Gold = DataContainer.instance.playerData.gold,
				Exp = DataContainer.instance.playerData.Exp,
				ShipCrew = SaveShipCrew(DataContainer.instance.playerData.shipCrewData),
				Missions = SaveMission(DataContainer.instance.playerData.missionData.missions),
				Ships = SaveShip(DataContainer.instance.playerData.shipData.ships),
                Achievement  =SaveAchievement(DataContainer.instance.playerData.achievemntsData.achievement),
                BonusItem = SaveBonusItem(DataContainer.instance.playerData.bonusItemsData.bonusItems),
                Rank = SaveRank(DataContainer.instance.playerData.ranksData.ranks)
            };
			Debug.Log("!!!!!!!!!!!!!!!!!");
			bf.Serialize(fileStream, dataToSave);
		}
	}

	/// <summary>
	/// Builds one entry per crew member with exactly three setups, copying the unlock and current
	/// flags. A member with fewer than three setups throws IndexOutOfRangeException.
	/// </summary>
	private ShipCrewSave SaveShipCrew(CrewData dataToSave)
	{
		ShipCrewSave shipCrewSave = new ShipCrewSave();
		shipCrewSave.shipCrewMembers = new ShipCrewSave.ShipCrewMemberSave[dataToSave.shipCrewMembers.Length];

		for (int i = 0; i < shipCrewSave.shipCrewMembers.Length; i++)
		{
			shipCrewSave.shipCrewMembers[i] = new ShipCrewSave.ShipCrewMemberSave()
			{
				setups = new CrewSetupsSave[3] { new CrewSetupsSave(), new CrewSetupsSave(), new CrewSetupsSave() }
			};

			for (int j = 0; j < shipCrewSave.shipCrewMembers[i].setups.Length; j++)
			{
				shipCrewSave.shipCrewMembers[i].setups[j].unlock = dataToSave.shipCrewMembers[i].setup[j].Unlock;
				shipCrewSave.shipCrewMembers[i].setups[j].current = dataToSave.shipCrewMembers[i].setup[j].Current;
			}
		}
		return shipCrewSave;
	}

	private ShipSave[] SaveShip(ShipProps[] dataToSave)
	{
		ShipSave[] shipSaveArray = new ShipSave[dataToSave.Length];
		for (int i = 0; i < shipSaveArray.Length; i++)
		{
			// BinaryFormatter writes every field of a Serializable type, private ones included, so
			// each stat's upgrade progress and base value are saved. The ship field stays null.
			shipSaveArray[i] = new ShipSave() { shipStats = dataToSave[i].shipStats, unlock = dataToSave[i].Unlock };
		}
		return shipSaveArray;
	}

	private MissionSave[] SaveMission(Mission[] dataToSave)
	{
		MissionSave[] missionSaveArray = new MissionSave[dataToSave.Length];
		Debug.Log(missionSaveArray.Length);
		for (int i = 0; i < missionSaveArray.Length; i++)
		{
			missionSaveArray[i] = new MissionSave() { unlock = dataToSave[i].Unlock};
		}
		return missionSaveArray;
	}

    private AchievementSave[] SaveAchievement(Achievement[] dataToSave)
    {
        AchievementSave[] achvSaveArray = new AchievementSave[dataToSave.Length];
        for (int i = 0; i < achvSaveArray.Length; i++)
        {
            // Stores each achievement's action amount alongside its unlock flag.
            achvSaveArray[i] = new AchievementSave() { amount = dataToSave[i].ActionAmount,unlock = dataToSave[i].AchievementUnlock };
        }
        return achvSaveArray;
    }

    private BonusItemSave[] SaveBonusItem(BonusItem[] dataToSave)
    {
        BonusItemSave[] bonusSaveArray = new BonusItemSave[dataToSave.Length];
        for (int i = 0; i < bonusSaveArray.Length; i++)
        {
            bonusSaveArray[i] = new BonusItemSave() { unlock = dataToSave[i].Unlock };
        }
        return bonusSaveArray;
    }
    private RankSave[] SaveRank(Rank[] dataToSave)
    {
        RankSave[] rankSaveArray = new RankSave[dataToSave.Length];
        for (int i = 0; i < rankSaveArray.Length; i++)
        {
            // Only the current-rank flag is kept per rank.
            rankSaveArray[i] = new RankSave() { isCurrent = dataToSave[i].IsCurrent };
        }
        return rankSaveArray;
    }

    private void Load()
	{
        Debug.Log("LOAD 1");
        // If the file exists it is deserialized into SaveData. A SerializationException, for
        // example from a corrupt file, falls back to defaults; other exceptions are not caught
        // here.
        if (File.Exists(Application.persistentDataPath + SavePath))
		{
			Debug.Log("<b>Load File:</b> " + Application.persistentDataPath + SavePath);
			using (FileStream fileStream = File.Open(Application.persistentDataPath + SavePath, FileMode.Open))
			{
                Debug.Log("LOAD 2");
                SaveData savedData;
				BinaryFormatter bf = new BinaryFormatter();
                try
				{
                    Debug.Log("LOAD 3");
                    savedData = (SaveData)bf.Deserialize(fileStream);
                }
				catch (SerializationException msg)
				{
                    Debug.Log("LOAD 4");
                    Debug.Log(msg.Message);
					LoadDefault();
					return;
				}
				
				// Gold and Exp are applied before the sections. Setting Exp runs a rank check
				// before LoadRank restores the saved current flags.
				DataContainer.instance.playerData.gold = savedData.Gold;
				DataContainer.instance.playerData.Exp = savedData.Exp;
                Debug.Log("LOAD 4");
                // Each loader walks the saved array and writes into the asset by index, so an
                // asset array shorter than its saved counterpart throws IndexOutOfRangeException.
                LoadShip(savedData.Ships);
				LoadShipCrew(savedData.ShipCrew);
				LoadMission(savedData.Missions);
                LoadAchievement(savedData.Achievement);
                LoadBonusItems(savedData.BonusItem);
                LoadRank(savedData.Rank);
            }
		}
		else
		{
			LoadDefault();
		}
	}

	private void LoadShipCrew(ShipCrewSave savedData)
	{
		CrewData shipCrew = DataContainer.instance.playerData.shipCrewData;
		// The outer loop runs over saved members, but the inner loop runs over the asset's own
		// setups. Each asset member can therefore have at most as many setups as were saved, which
		// is three.
		for (int i = 0; i < savedData.shipCrewMembers.Length; i++)
		{
			for (int j = 0; j < shipCrew.shipCrewMembers[i].setup.Length; j++)
			{
				shipCrew.shipCrewMembers[i].setup[j].Current = savedData.shipCrewMembers[i].setups[j].current;
				shipCrew.shipCrewMembers[i].setup[j].Unlock = savedData.shipCrewMembers[i].setups[j].unlock;
			}
		}
	}
	private void LoadShip(ShipSave[] savedData)
	{
		ShipProps[] playerShip = DataContainer.instance.playerData.shipData.ships;
		for (int i = 0; i < savedData.Length; i++)
		{
			playerShip[i].Unlock = savedData[i].unlock;
			for (int j = 0; j < playerShip[i].shipStats.Length; j++)
			{
				// This replaces the asset's ShipStat instances with the deserialized ones, so
				// baseValue and statType also come from the save, not from the asset.
				playerShip[i].shipStats[j] = savedData[i].shipStats[j];
			}
		}
	}
	private void LoadMission(MissionSave[] savedData)
	{
		Mission[] mission = DataContainer.instance.playerData.missionData.missions;
		for (int i = 0; i < savedData.Length; i++)
		{
			// The first mission is always unlocked, whatever the save says; the others take their
			// saved flag.
			if (i == 0)
            {
                mission[i].Unlock = true;
            }
            else
            {
                mission[i].Unlock = savedData[i].unlock;
            }
        }
	}
    private void LoadRank(RankSave[] savedData)
    {
        Rank[] ranks = DataContainer.instance.playerData.ranksData.ranks;
        Debug.Log("LOAD 5");
        for (int i = 0; i < savedData.Length; i++)
        {
            // Restores which rank is current, position by position.
            ranks[i].IsCurrent = savedData[i].isCurrent;
        }
    }

    private void LoadAchievement(AchievementSave[] savedData)
    {
        Achievement[] achievements = DataContainer.instance.playerData.achievemntsData.achievement;
        for (int i = 0; i < savedData.Length; i++)
        {
            // Restores unlock state and action amount for each saved achievement.
            achievements[i].AchievementUnlock = savedData[i].unlock;
            achievements[i].ActionAmount = savedData[i].amount;
        }
    }
    private void LoadBonusItems(BonusItemSave[] savedData)
    {
        BonusItem[] bonusItem = DataContainer.instance.playerData.bonusItemsData.bonusItems;
        for (int i = 0; i < savedData.Length; i++)
        {
            // Restores unlock state for each saved bonus item.
            bonusItem[i].Unlock = savedData[i].unlock;
        }
    }

    private void LoadDefault()
	{
        // Resets progress: gold and experience go to zero, and only the first mission, rank and
        // ship start unlocked or current. Upgrade progress is zeroed, and crew setups,
        // achievements and bonus items are locked.
        Debug.Log("LOAD DEFAULT");
        DataContainer.instance.playerData.gold = 0;
        // The Exp setter runs a rank check here, before the ranks below are reset.
        DataContainer.instance.playerData.Exp = 0;
		//Set crew
		foreach (CrewData.ShipCrewMember crewMember in DataContainer.instance.playerData.shipCrewData.shipCrewMembers)
		{
			foreach (CrewData.ShipCrewMember.SetUp setUp in crewMember.setup)
			{
				setUp.Current = false;
				setUp.Unlock = false;
			}
		}

		//Set mission
		Mission[] missions = DataContainer.instance.playerData.missionData.missions;
		for (int i = 0; i < missions.Length; i++)
		{
			if (i == 0)
			{
				missions[i].Unlock = true;
			}
			else
			{
				missions[i].Unlock = false;
			}
		}

        Rank[] ranks = DataContainer.instance.playerData.ranksData.ranks;
        for (int i = 0; i < ranks.Length; i++)
        {
            if (i == 0)
            {
                ranks[i].IsCurrent = true;
            }
            else
            {
                ranks[i].IsCurrent = false;
            }
        }

        //Set battle ship
        ShipProps[] bShips = DataContainer.instance.playerData.shipData.ships;
		for (int i = 0; i < bShips.Length; i++)
		{
			if (i == 0)
			{
				bShips[i].Unlock = true;
			}
			else
			{
				bShips[i].Unlock = false;
			}
			foreach (ShipStat stat in bShips[i].shipStats)
			{
				// Only upgrade progress is zeroed; baseValue keeps its asset value.
				stat.UpgradeProgress = 0;
			}
		}
        Achievement[] achievements = DataContainer.instance.playerData.achievemntsData.achievement;
        for (int i = 0; i < achievements.Length; i++)
        {
            achievements[i].AchievementUnlock = false;
        }

        Rank[] rank = DataContainer.instance.playerData.ranksData.ranks;
        for (int i = 0; i < rank.Length; i++)
        {
            if (i == 0)
            {
                rank[i].IsCurrent = true;
            }
            else
            {
                rank[i].IsCurrent = false;
            }
        }

        BonusItem[] bonusItem = DataContainer.instance.playerData.bonusItemsData.bonusItems;
        for (int i = 0; i < bonusItem.Length; i++)
        {
            bonusItem[i].Unlock = false;
        }

        CrewData.ShipCrewMember[] crewMembers = DataContainer.instance.playerData.shipCrewData.shipCrewMembers;
        for (int i = 0; i < crewMembers.Length; i++)
        {
            foreach (CrewData.ShipCrewMember.SetUp setUp in crewMembers[i].setup)
            {
                setUp.Unlock = false;
                setUp.Current = false;
            }
        }
    }

	void OnApplicationQuit()
	{
		// Writes the save file when the application quits.
		Save();
	}

}
/// <summary>
/// Root object handed to BinaryFormatter; its fields make up the file layout that Load reads back.
/// </summary>
[System.Serializable]
public class SaveData
{
	public float Gold;
	public float Exp;
	public ShipSave[] Ships;
    public MissionSave[] Missions;
	public ShipCrewSave ShipCrew;
    public AchievementSave[] Achievement;
    public BonusItemSave[] BonusItem;
    public RankSave[] Rank;
}
