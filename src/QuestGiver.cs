/*
 * Trigger zone that raises an event, passing itself, when the player's ship enters or leaves, so
 * one listener can tell many quest givers apart.
 */
using System;
using UnityEngine;

public class QuestGiver : MonoBehaviour
{
    private const string PlayerTag = "Player";

    /// <summary>
    /// Checked for null before invoking, so the trigger does nothing when no one is subscribed.
    /// </summary>
    public event Action<QuestGiver> PlayerEnteredInTaskPoint;
    public event Action<QuestGiver> PlayerExitTaskPoint;

    private void OnTriggerEnter(Collider other)
    {
        if ((other.gameObject.GetComponentInParent<GameShip>() != null) && (other.gameObject.GetComponentInParent<GameShip>() == GameManager.Instance.playerShip))
        {

            if (PlayerEnteredInTaskPoint != null)
            {
                PlayerEnteredInTaskPoint(this);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if ((other.gameObject.GetComponentInParent<GameShip>() != null) && (other.gameObject.GetComponentInParent<GameShip>() == GameManager.Instance.playerShip))
        {

            if (PlayerExitTaskPoint != null)
            {
                PlayerExitTaskPoint(this);
            }
        }
    }
}
