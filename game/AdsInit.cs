/*
 * Sets banner placement and IDs on the shared ads manager and initializes it each time a component
 * of this type starts.
 */
using UnityEngine;

public class AdsInit : MonoBehaviour {
	static bool showads = false;
	// Use this for initialization
	void Start () {
		AdsManager.SharedObject().PlaceBannerAtTop = true;
		
		AdsManager.SharedObject().StartAppID ="YOUR_STARTAPP_APP_ID";
		AdsManager.SharedObject().StartAppAccountID ="YOUR_STARTAPP_ACCOUNT_ID";

		AdsManager.SharedObject().AdmobBannerID = "YOUR_ADMOB_BANNER_ID";
		AdsManager.SharedObject().AdmobInterstitialID="YOUR_ADMOB_INTERSTITIAL_ID";
		AdsManager.SharedObject().Initialize();
		// showads is static, so it survives scene loads: it is false only for the first Start in
		// the process, and every later Start also shows a banner and an interstitial.
		if(showads)
		{
			AdsManager.SharedObject().ShowBanner();	
			AdsManager.SharedObject().ShowInterstitialAd();
		}
		showads = true;
	}
	
	void Update () {
		
	}
}
