// Stand-in for the ads plug-in (AdsManager and AppTrackerAndroid), which cannot run here: it shows
// no ad and prints one line a call, naming the ad and its id.
using System;

public class AdsManager
{
	static AdsManager shared;
	public string admobBannerID;
	public bool showBannerAtTop;
	public string admobIntertitialID;
	public string UnityAdsId;

	public static AdsManager SharedObject()
	{
		return shared ?? (shared = new AdsManager());
	}

	static void Say(string what)
	{
		Console.WriteLine("ads: " + what);
	}

	public void Initialize()
	{
		Say("initialize banner " + admobBannerID + (showBannerAtTop ? " at top" : "") + ", interstitial " + admobIntertitialID + ", Unity Ads " + UnityAdsId);
	}

	public void ShowAdmobInterstitial()
	{
		Say("interstitial " + admobIntertitialID);
	}

	public void ShowBanner()
	{
		Say("banner " + admobBannerID);
	}

	public void HideBanner()
	{
		Say("hide banner " + admobBannerID);
	}

	public void ShowLeadboltVideoAd()
	{
		Say("Leadbolt video");
	}

	public void ShowUnityADS()
	{
		Say("Unity Ads video " + UnityAdsId);
	}
}

public static class AppTrackerAndroid
{
	public static void loadModuleToCache(string placement)
	{
		Console.WriteLine("ads: cache Leadbolt " + placement);
	}
}
