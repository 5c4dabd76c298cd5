/*
 * Wraps AdMob plugin calls for one banner and one interstitial ad, each registered under a fixed
 * string key that later calls use to find it. The banner is configured and created once, then
 * loaded, shown or hidden by that key. The interstitial is prepared and created, then fetched by
 * key to load and to show.
 */
using UnityEngine;
using com.microeyes.admob;
public class addingAdSetUp : MonoBehaviour {
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	public static void OnBannerCreate()
	{
		// The "Banner_1" key links this ad to OnBannerLoad, OnBannerShow and OnBannerHide, so
		// renaming it here needs the same change there.
		var banner = AdmobManager.Prepare<BannerAd>("Banner_1");
		banner.AdUnitId = "YOUR_BANNER_AD_UNIT_ID";

		// set other Admob Setting ( if not use default config)
		banner.BannerType = EBannerAdType.SmartBanner;
		banner.Orientation = EOrientation.Portrait;
		banner.AnimInType = EAnimationInType.FadeIn;
		banner.AnimOutType = EAnimationOutType.None;
		banner.SetPosition(EPosition.Bottom, EPosition.Center);

		// exec create action
		banner.Create();
	}
	
	public static void OnBannerLoad()
	{
		AdmobManager.Load("Banner_1");
	}
	
	public static void OnBannerShow()
	{
		AdmobManager.ShowBanner("Banner_1");
	}
	
	public static void OnBannerHide()
	{
		AdmobManager.HideBanner("Banner_1");
	}

	public static void CreateInterstitialADS()
	{
		var interAd = AdmobManager.Prepare<InterstitialAd>("Interstitial_1");
		interAd.AdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		interAd.Create();
	}
	
	public static void RequestingForInterstitialADS()
	{	
		// Looks up the ad that CreateInterstitialADS registered under the same key.
		var interAd = AdmobManager.Get<InterstitialAd>("Interstitial_1");
		interAd.Load();
	}
	
	public static void ShowInterstitialADS (  ) 
	{
		var interAd = AdmobManager.Get<InterstitialAd>("Interstitial_1");
		// When the ad has not finished loading, nothing is shown and nothing waits for it.
		if (interAd.IsLoaded) {
			interAd.Show();
		}
	}
}
