/*
 * Tutorial mission that runs a scripted coroutine picked by the current mission index. Init wires
 * the sails button to set sailsUp, starts the script and initializes the enemy ship if one is
 * assigned. Mission 0 waits for sails, a camera drag, helm input and arrival at a point, and
 * mission 1 waits for the player to close in on an enemy and sink it. Each script ends with
 * GameManager's Win. While a point is assigned, Update keeps the story arrow aimed at it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorMission : GameMission
{
    public bool sailsUp;
    public Button sails;
    public bool drag;
    public bool rotateWheel;
    public bool reachPoint;
    public UIDragController dragController;
    public GameObject point;
    public StatePatternEnemy enemyShip;
    public GameObject[] arrows;
    [ContextMenu("INIT")]
    public override void Init()
    {
        
        
        base.Init();
        dragController = FindObjectOfType<UIDragController>();
        // The sails button is optional. Without it, mission 0 waits forever at its first step.
        if(sails != null)
            sails.onClick.AddListener(() => { sailsUp = true; });
        StartCoroutine(StartTutor());
        if (enemyShip != null)
        {
            enemyShip.thisShip.Init();
        }
    }

    void Update()
    {
        if(point != null)
        {
            // Runs every frame so the guide arrow follows the point as the ship moves.
            StoryMissionsManager.Instance.arrow.transform.LookAt(point.transform);
        }
    }

    IEnumerator StartTutor()
    {
        switch (DataContainer.instance.playerData.currentMission)
        {
            case 0:
                GameManager.Instance.ShowPopupInfo("Ahoy! What, don’t recognize your Grandgrandgrandfather? Fear not, I’ll be guiding ya on your path of a Pirate, me Lad! First of all, let’s see what ya can do as a Captain. Press these Buttons to hoist the Sails.", Color.white);
                yield return new WaitUntil(() => sailsUp == true);
                yield return new WaitForSeconds(1);
                GameManager.Instance.ShowPopupInfo("Wonderful! Swipe the Screen to look around. Ain’t it a lovely View?", Color.white);
                yield return new WaitForSeconds(1);
                // Needs a UIDragController in the scene, found in Init, or this step fails on
                // null.
                yield return new WaitUntil(() => dragController.drag == true);
                Debug.Log("!!!!!!!!!!!!!!!!!!!!");
                GameManager.Instance.ShowPopupInfo("There’s an Island on your left. Rotate the Helm left, to turn the Ship towards it.", Color.white);
                yield return new WaitForSeconds(1);
                // Passes once the scene's steering wheel controller reports any non-zero input, in
                // either direction.
                yield return new WaitUntil(() => FindObjectOfType<RCC_UISteeringWheelController>().input != 0);
                GameManager.Instance.ShowPopupInfo("Good! You learn fast, me Lad! Enjoy sailing to that target for now.", Color.white);
                StoryMissionsManager.Instance.arrow.SetActive(true);
                yield return new WaitForSeconds(1);
                point.SetActive(true);
                // The mission is won once the player ship is within 15 units of the activated
                // point.
                yield return new WaitUntil(() => Vector3.Distance(point.transform.position, GameManager.Instance.playerShip.transform.position) <= 15);
                GameManager.Instance.Win();
                break;
            case 1:
                // The enemy gets the player's ship stats and is re-initialized, then its armor and
                // armor bar are set to 100, so the first fight is even.
                enemyShip.thisShip.UnitStats.SetStats(GameManager.Instance.playerShip.shipName, true);
                enemyShip.thisShip.Init();
                enemyShip.thisShip.ArmorIndicator.Init(100, Color.red);
                enemyShip.thisShip.UnitStats.CurrentArmor = 100;
                GameManager.Instance.ShowPopupInfo("I hope ya have become a Pirate for Plunder, because that’s what we’re gonna do now! See that Schooner? A goo Enemy for your first real Bout. Come closer to her now.", Color.white);
                yield return new WaitUntil(() => Vector3.Distance(enemyShip.transform.position, GameManager.Instance.playerShip.transform.position) <= 15);
                GameManager.Instance.ShowPopupInfo("Turn your Broadside towards the enemy and press “Fire” Button to shoot. Remember to move the Camera to observe the Combat and aim. And now send ‘em to the sea Devil! Yarr!", Color.white);
                // Winning requires the enemy's armor to reach zero or below.
                yield return new WaitUntil(() => enemyShip.thisShip.UnitStats.CurrentArmor <= 0);
                GameManager.Instance.Win();
                break;
            case 2:
                break;
        }
        yield return new WaitForSeconds(1);
    }
}
