/*
 * Sets the ad ids on the shared AdsManager in Awake and initializes it. In Start it shows an
 * interstitial and a top banner, then caches a video ad module two seconds later.
 */
using UnityEngine;

public class ADSintializer : MonoBehaviour
{
	public static bool check;

	void Awake()
	{

		AdsManager adsManager = AdsManager.SharedObject();

		// overall banner and interstitial ad id
		adsManager.admobBannerID = "ADMOB_BANNER_ID";
		adsManager.showBannerAtTop = true;
		adsManager.admobIntertitialID = "ADMOB_INTERSTITIAL_ID";
		
		adsManager.UnityAdsId="UNITY_ADS_ID";
		
		// Called after the ids and the banner position are set, so the manager sees them when it
		// initializes.
		adsManager.Initialize();

	}

	// Use this for initialization
	void Start ()
	{
		
		AdsManager.SharedObject().ShowAdmobInterstitial ();

		if(check==false)
		{
			check=true;
		}
		AdsManager.SharedObject().ShowBanner();
		
		Invoke ("CachevideoAd", 2.0f);
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void videoAd()
	{
		AdsManager.SharedObject().ShowLeadboltVideoAd();
	}

	void CachevideoAd()
	{
		AppTrackerAndroid.loadModuleToCache("video");
	}

	public void callUnityAds()
	{
		AdsManager.SharedObject().ShowUnityADS();
	}

}
