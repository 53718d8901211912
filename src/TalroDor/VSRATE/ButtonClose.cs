using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.VSRATE
{
	/// <summary>
	/// Wire OnClickedClose to the Close button's OnClick to hide the rating dialog.
	/// </summary>
	public class ButtonClose : MonoBehaviour {

        /// Get pressed when button Close pressed
        public void OnClickedClose()
        {
            // Hide Rating Dialog
            RateUsManager.HideRateUsWindows();
        }
	}
}
