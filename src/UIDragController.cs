using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The screen area the player swipes to look around: `yaw` adds up the horizontal swipes in degrees
/// (FollowCamera turns by it) and `drag` is set once the player has swiped.
/// </summary>
public class UIDragController : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public bool drag;
    public float yaw;
    // Degrees per pixel: a 200-pixel swipe turns the view by 90°.
    public float sensitivity = 0.45f;

    public void OnBeginDrag(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData eventData)
    {
        drag = true;
        yaw = Mathf.Repeat(yaw + eventData.delta.x * sensitivity, 360f);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }
}
