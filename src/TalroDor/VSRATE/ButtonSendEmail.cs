using UnityEngine;

namespace TalroDor.VSRATE
{
	public class ButtonSendEmail : MonoBehaviour {

        // Get pressed when Email button pressed
        public void OnClikedSendEmail()
        {
            // Hands off to RateUsManager to compose the feedback email from this button.
            RateUsManager.SendEmail();
        }
	}
}
