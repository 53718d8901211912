using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gets the gold-label refresh on enable from Screen and adds no behaviour of its own.
/// </summary>
public class StoryMissionsScreen : Screen
{
    // Use this for initialization
    void Start()
    {
    }



    // Update is called once per frame
    void Update()
    {

    }
}
