// Stand-in for the ads service: no ad is fetched or shown. An interstitial only reports that it was
// shown; a rewarded ad counts as watched at once and raises IncentivizedComplited.
using System;

public class GMHZ_Show
{
    public static GMHZ_Show Instance = new GMHZ_Show();
    public static bool IncentivizedAvailable = true;
    public static event Action IncentivizedComplited;

    public void ShowNow()
    {
        Console.WriteLine("Ad: interstitial shown");
    }

    public void ShowIncentivized()
    {
        Console.WriteLine("Ad: rewarded video watched");
        if (IncentivizedComplited != null) IncentivizedComplited();
    }
}
