using UnityEngine;

namespace TalroDor.VSRATE
{
	public class ButtonRateUs : MonoBehaviour {

        // Get pressed when Rate Us button pressed
        public void OnClikedRateUs()
        {
            // Opens the store rating page through RateUsManager when the button is pressed.
            RateUsManager.OpenRateUsURL();
        }
	}
}
