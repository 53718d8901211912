using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fires the broadside that faces a direction: the right-side cannons (forward toward the ship's
/// right) when the direction points to the ship's right, the left-side ones otherwise.
/// </summary>
public class AttackBehaviour
{
    private Transform _ship;
    private List<Cannon> _cannons;

    public AttackBehaviour(Transform ship, List<Cannon> cannons)
    {
        _ship = ship;
        _cannons = cannons;
    }

    public void Fire(Vector3 targetDir)
    {
        bool right = Vector3.Dot(targetDir, _ship.right) >= 0;
        foreach (Cannon cannon in _cannons)
        {
            if ((Vector3.Dot(cannon.transform.forward, _ship.right) >= 0) == right)
            {
                cannon.Fire();
            }
        }
    }
}
