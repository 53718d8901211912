using UnityEngine;

/// <summary>
/// On a child of a ship: while enabled it keeps the ship at its water height, the height the ship
/// has on the first frame after this is enabled. GameShip.Death disables it.
/// </summary>
public class Boat : MonoBehaviour
{
    private Transform _ship;
    private float _waterHeight;

    void OnEnable()
    {
        _ship = null;
    }

    void LateUpdate()
    {
        if (_ship == null)
        {
            GameShip ship = GetComponentInParent<GameShip>();
            _ship = ship != null ? ship.transform : transform.root;
            _waterHeight = _ship.position.y;
            return;
        }

        Vector3 position = _ship.position;
        if (position.y != _waterHeight)
        {
            _ship.position = new Vector3(position.x, _waterHeight, position.z);
        }
    }
}
