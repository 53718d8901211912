using UnityEngine;

/// <summary>
/// Sails its ship on the XZ plane at the height it has: the sail setting (0..1) sets the speed it
/// eases toward, up to the ship's movementSpeed, and the steering (-1..1) turns it at up to the
/// ship's turningSpeed, both only while the ship canControl. The player drives it through the sail
/// buttons and the steering wheel; otherwise the AI sets sail and steering.
/// </summary>
public class ShipController : MonoBehaviour
{
    public bool controlledByInput;

    // Set by the sail buttons for the player and by StatePatternEnemy for the AI.
    public float sail;
    public float steering;

    public float sailStep = 0.5f;
    // Seconds from a standstill to full speed (and from full speed to a standstill).
    public float accelerationTime = 2f;

    private GameShip _ship;
    private RCC_UISteeringWheelController _wheel;
    private float _speed;

    public float Speed
    {
        get { return _speed; }
    }

    public float Steering
    {
        get { return steering; }
    }

    void Awake()
    {
        _ship = GetComponent<GameShip>();
    }

    public void RaiseSail()
    {
        sail = Mathf.Clamp01(sail + sailStep);
    }

    public void LowerSail()
    {
        sail = Mathf.Clamp01(sail - sailStep);
    }

    /// <summary>
    /// Sets the steering that turns the bow toward a world point: full rudder from 45° off on.
    /// </summary>
    public void SteerTowards(Vector3 point)
    {
        Vector3 forward = transform.forward;
        forward.y = 0;
        Vector3 dir = point - transform.position;
        dir.y = 0;
        if (dir.sqrMagnitude < 0.0001f)
        {
            steering = 0;
            return;
        }
        steering = Mathf.Clamp(Vector3.SignedAngle(forward, dir, Vector3.up) / 45f, -1f, 1f);
    }

    void Update()
    {
        if (controlledByInput)
        {
            if (_wheel == null) _wheel = FindObjectOfType<RCC_UISteeringWheelController>();
            steering = _wheel != null ? Mathf.Clamp(_wheel.input, -1f, 1f) : 0f;
        }

        float targetSpeed = _ship.canControl ? Mathf.Clamp01(sail) * _ship.movementSpeed : 0f;
        _speed = Mathf.MoveTowards(_speed, targetSpeed, _ship.movementSpeed / accelerationTime * Time.deltaTime);

        if (!_ship.canControl) return;

        transform.Rotate(0f, steering * _ship.turningSpeed * Time.deltaTime, 0f, Space.World);

        Vector3 forward = transform.forward;
        forward.y = 0;
        if (forward.sqrMagnitude > 0.0001f)
        {
            transform.position += forward.normalized * _speed * Time.deltaTime;
        }
    }
}
