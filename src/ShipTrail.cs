/*
 * Sets the wake trail's alpha every frame to the parent ShipController's Speed.
 */
using UnityEngine;

[RequireComponent(typeof(ImprovedTrail))]
[AddComponentMenu("Exploration/Ship Trail")]
public class ShipTrail : MonoBehaviour
{
    public ShipController control;

    ImprovedTrail mTrail;


    void Start()
    {
        // Overwrites any controller assigned in the Inspector with the nearest one up the
        // hierarchy.
        control = GetComponentInParent<ShipController>();
        mTrail = GetComponent<ImprovedTrail>();
    }


    void Update()
    {
        if (control != null)
        {
            mTrail.alpha = control.Speed;
        }
    }
}
