// Stand-in for the ad network's native plug-in (AdsManager): it shows and earns nothing; it keeps
// the ids and state it is given and prints one "Ads: ..." line per call.
using UnityEngine;

public class AdsManager
{
	static AdsManager shared;

	public bool PlaceBannerAtTop;
	public string StartAppID, StartAppAccountID, AdmobBannerID, AdmobInterstitialID;
	public bool initialized, bannerShown;
	public int interstitialsShown;

	public static AdsManager SharedObject() { return shared ?? (shared = new AdsManager()); }

	internal static void Reset() { shared = null; }

	public void Initialize() { initialized = true; Engine.Print("Ads: Initialize " + AdmobBannerID + " " + AdmobInterstitialID + " " + StartAppID); }
	public void ShowBanner() { bannerShown = true; Engine.Print("Ads: ShowBanner" + (PlaceBannerAtTop ? " at top" : "")); }
	public void HideBanner() { bannerShown = false; Engine.Print("Ads: HideBanner"); }
	public void ShowInterstitialAd() { interstitialsShown++; Engine.Print("Ads: ShowInterstitialAd"); }
}
