using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.VSRATE
{
	public class StarsManager : MonoBehaviour {
	    // List of stars GameObject
        public GameObject[] stars;
        // Get called when new rate value cliked
        public delegate void OnNewratingEventHandler(int index);
        /// <summary>
        /// Static, so every StarsManager instance raises the same event. Subscribers receive the
        /// zero-based star index.
        /// </summary>
        public static event OnNewratingEventHandler onNewratingEvent;

        /// <summary>
        /// Every star must carry an Image component, because SetColorAlpha reads it.
        /// </summary>
        void Awake()
        {
            // Loop all stars and make them disappear
            for (int i = 0; i < stars.Length; i++)
            {
                // Make it Hide by change it opacity to 0.0f
                SetColorAlpha(stars[i], 0.0f);
            }
        }
        // Called when star button pressed, change their color
        public void OnClicked(int num)
        {
            // num is zero-based and must be below stars.Length. With five stars and num 2, stars 0
            // to 2 show and stars 3 and 4 hide.
            for (int t = 0; t <= num; t++)
            {
                // Make it Show
                SetColorAlpha(stars[t], 1.0f);
            }

            for (int f = num + 1; f < stars.Length; f++)
            {
                // Make it Hide
                SetColorAlpha(stars[f], 0.0f);
            }

            // Null when nothing has subscribed yet.
            if (onNewratingEvent != null)
            {
                onNewratingEvent(num);
            }
        }
        // Change alpha value of Image
        void SetColorAlpha(GameObject obj, float alpha)
        {
            Color color = obj.GetComponent<Image>().color;
            color.a = alpha;
            obj.GetComponent<Image>().color = color;
        }
	}
}
