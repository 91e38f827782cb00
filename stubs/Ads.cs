// Stand-in for the game's two ad managers (AdMob, Chartboost and Unity ads); it is not their SDKs. An
// ad asked for shows nothing: it writes one line naming the ad.
using UnityEngine;

public class AdManager
{
	public static readonly AdManager Instance = new AdManager();

	public void ShowAdMobInterstitial ()
	{
		Host.Write("ad: AdMob interstitial");
	}
}

public class HeyZapAdscCall
{
	public static readonly HeyZapAdscCall Instance = new HeyZapAdscCall();

	public void ShowChartboostAd ()
	{
		Host.Write("ad: Chartboost");
	}

	public void ShowUnityAd ()
	{
		Host.Write("ad: Unity ad");
	}
}
