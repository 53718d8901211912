/*
 * Treasure that shows its visual and enables its collider once the player's ship comes within 50
 * units, then hides the visual and calls its callback when the player touches it.
 */
using System;
using UnityEngine;

public class Treasure : MonoBehaviour, ITarget
{
    public GameObject _visual;
    private Action<ITarget> _onPlayerInteraction;
    private bool _visualShown;

    public void SetActivateCallback(Action<ITarget> callback)
    {
        _onPlayerInteraction = callback;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponentInParent<GameShip>() != null && other.GetComponentInParent<GameShip>() == GameManager.Instance.playerShip)
        {
            _visual.SetActive(false);

            if (_onPlayerInteraction != null)
            {
                _onPlayerInteraction(this);
            }
        }
    }

    void Update()
    {
        // Once _visualShown is set, this never runs again, so a treasure hidden by pickup does not
        // reappear when the player is still near.
        if( ! _visualShown && Vector3.Distance(transform.position,GameManager.Instance.playerShip.transform.position) < 50f)
        {
            GetComponent<Collider>().enabled = true;
            _visual.SetActive(true);
            _visualShown = true;
        }
    }

    public  Transform GetTransform()
    {
        return transform;
    }
}
