/*
 * Rolls the object around its local Z axis in proportion to the parent ShipController's Steering.
 */
using UnityEngine;

namespace Warships
{
    public class ShipTilt : MonoBehaviour
    {
        public ShipController control;
        public float degrees = 12f;


        void Awake()
        {
            control = GetComponentInParent<ShipController>();
        }


        void Update()
        {
            if (control != null)
            {
                // Steering 0.5 with degrees 12 gives a 6 degree roll; the rotation is replaced
                // each frame, not added.
                transform.localRotation = Quaternion.Euler(0f, 0f, control.Steering * degrees);
            }
        }
    }
}
