using UnityEngine;

/// <summary>
/// Keeps the map over the player's ship: each frame `mapCamera` (this object when unset) moves to
/// the ship's x and z, keeping its own height and rotation.
/// </summary>
public class MapCanvasController : MonoBehaviour
{
    public Transform playerTransform;
    public Transform mapCamera;

    void LateUpdate()
    {
        if (playerTransform == null) return;
        Transform map = mapCamera != null ? mapCamera : transform;
        map.position = new Vector3(playerTransform.position.x, map.position.y, playerTransform.position.z);
    }
}
