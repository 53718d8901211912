using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.VSRATE
{
	public class ButtonShowRatingWindows : MonoBehaviour {

	    /// Button Text
        public Text text;

        /// <summary>
        /// The label is refreshed every frame, so it stays correct even when the dialog is shown or
        /// hidden from somewhere other than this button.
        /// </summary>
        void Update()
        {
            // Update view
            SetText();
        }
        // Get pressed when show/Hide button pressed
        public void OnClicked()
        {
            // Perform Show & Hide operation
            RateUsManager.ShowRateUs(!RateUsManager.RateUsIsVisible());
        }
        // Show Text
        void SetText()
        {
            if (RateUsManager.RateUsIsVisible())
            {
                text.text = "Hide Rating Windows";
            }
            else
            {
                text.text = "Show Rating Windows";
            }
        }
	}
}
