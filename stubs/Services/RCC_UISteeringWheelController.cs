// Stand-in for the on-screen steering wheel asset: it holds the wheel's input (-1..1), which the
// start's `steer` line sets in place of the player's touch.
using UnityEngine;

public class RCC_UISteeringWheelController : MonoBehaviour
{
    public float input;
}
