/*
 * Lazily loaded shared asset holding weapon fire sounds and particle prefabs.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ResourcesData", menuName = "Data/ResourcesData")]
public class ResourcesData : ScriptableObject
{
	public static ResourcesData instance;
	public static ResourcesData Instance
	{
		get
		{
			if (instance == null)
			{
				// The first access loads the asset from a Resources folder path. If the asset is
				// missing or has another type, instance stays null and the load is tried again on
				// the next access.
				instance = Resources.Load("Data/ResourcesData") as ResourcesData;
			}
			return instance;
		}

	}

	[Header("Sounds")]
	public AudioClip fireMachingunSoundClip;
	public AudioClip fireTorpedoSoundClip;
	[Header("Particles")]
	public GameObject machingunFire;
	public GameObject torpedoFire;
	
}
