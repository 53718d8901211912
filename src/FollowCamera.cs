using UnityEngine;

/// <summary>
/// Keeps the camera behind and above its target, looking at it. orbitDistance and orbitHeight are
/// the ship's offsets (GameShip.Init sets them, both negative): the camera sits `zoom` times their
/// combined length away at `pitch` degrees above the water, behind the ship's heading turned by the
/// player's swipes (UIDragController.yaw).
/// </summary>
public class FollowCamera : MonoBehaviour
{
    public Transform followTarget;
    public float orbitDistance = -4.61f;
    public float orbitHeight = -9.31f;
    public float zoom = 2f;
    public float pitch = 20f;
    public UIDragController dragController;

    void LateUpdate()
    {
        if (followTarget == null) return;
        if (dragController == null) dragController = FindObjectOfType<UIDragController>();

        float yaw = followTarget.eulerAngles.y + (dragController != null ? dragController.yaw : 0f);
        float radius = new Vector2(orbitDistance, orbitHeight).magnitude * zoom;

        transform.position = followTarget.position + Quaternion.Euler(pitch, yaw, 0f) * (Vector3.back * radius);
        transform.LookAt(followTarget);
    }
}
