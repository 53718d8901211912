// Stand-in for the rest of the rating asset: it shows and hides the rating window and opens the
// store page or a mail address through Application.OpenURL.
using UnityEngine;

namespace TalroDor.VSRATE
{
    public class RateUsManager : MonoBehaviour
    {
        static RateUsManager instance;
        public GameObject rateUsWindow;
        public string storeUrl = "market://details?id=game";
        public string email = "support@example.com";

        void Awake()
        {
            instance = this;
        }

        public static void ShowRateUs(bool show)
        {
            instance.rateUsWindow.SetActive(show);
        }

        public static bool RateUsIsVisible()
        {
            return instance != null && instance.rateUsWindow.activeSelf;
        }

        public static void HideRateUsWindows()
        {
            ShowRateUs(false);
        }

        public static void OpenRateUsURL()
        {
            Application.OpenURL(instance.storeUrl);
        }

        public static void SendEmail()
        {
            Application.OpenURL("mailto:" + instance.email);
        }
    }
}
