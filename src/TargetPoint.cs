/*
 * Target that calls its registered callback with itself when the player's ship enters its trigger.
 */
using System;
using UnityEngine;

public class TargetPoint : MonoBehaviour,ITarget
{
    private Action<ITarget> _onPlayerInteraction;
    public void SetActivateCallback(Action<ITarget> callback)
    {
        // Holds one callback; calling this again replaces the previous one.
        _onPlayerInteraction = callback;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponentInParent<GameShip>() != null && other.GetComponentInParent<GameShip>() == GameManager.Instance.playerShip)
        {

            if (_onPlayerInteraction != null)
            {
                _onPlayerInteraction(this);
            }
        }
    }

    /// <summary>
    /// Gives ITarget users this object's transform, for example its position.
    /// </summary>
    public Transform GetTransform()
    {
        return transform;
    }
}
