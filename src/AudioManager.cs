using UnityEngine;

/// <summary>
/// The scene's shared sounds: the storm's loop that SetWeatherOnLevel plays and stops.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    public AudioSource storm;

    void Awake()
    {
        Instance = this;
    }
}
