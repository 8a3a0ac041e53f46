/*
 * Wraps Google Mobile Ads on one persistent object: a bottom smart banner reloaded every AD_TIME
 * seconds, and an interstitial requested again after each show. Init must run first, because the
 * static calls all go through instance. The static adVisible flag records whether the banner
 * should be visible. HideBunner and ShowBunner keep the OnAdLoaded subscription in step with that
 * flag.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class MyAdMob : MonoBehaviour {

	const float AD_TIME = 30;
	bool active;

	BannerView bannerView;
	InterstitialAd interstitial;
	static bool adVisible =false;
	public static MyAdMob instance {get; private set;}
	public MyAdMob _instance;

	/// <summary>
	/// Copies the static instance into a serialized field so it shows in the inspector while the
	/// object is selected.
	/// </summary>
	void OnDrawGizmosSelected(){
		_instance = instance;
	}

	public static void Init(){
		if(instance == null){
			instance = FindObjectOfType<MyAdMob>();
			if(instance == null){
				instance = new GameObject("AdMob").AddComponent<MyAdMob>();
			}
			instance.InternalInit();
		}
	}
	void InternalInit(){
		CustomConsole.Log("ADMOB INITIALIZATION "+gameObject.GetInstanceID());
		DontDestroyOnLoad(gameObject);
		gameObject.transform.parent = null;
		// With ads disabled nothing is requested and active stays false.
		if(SaveLoadParams.AdsEnabled){
			active = true;
			RequestBanner();
			StartCoroutine(RefreshAD());
			RequestInterstitial();
		}
	}


	private void RequestInterstitial(){
		string interstitialId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
		this.interstitial = new InterstitialAd(interstitialId);
		AdRequest request = new AdRequest.Builder().Build();
		this.interstitial.LoadAd(request);
	}

	void RequestBanner() {
		string bannerId = "YOUR_ADMOB_BANNER_UNIT_ID";
		CustomConsole.Log("Requesting banner");
		bannerView = new BannerView(bannerId, AdSize.SmartBanner, AdPosition.Bottom);
		adVisible = true;
		bannerView.OnAdLoaded += HandleAdLoaded;
		bannerView.LoadAd(createAdRequest());
	}

	private AdRequest createAdRequest() {
		return new AdRequest.Builder().Build();
	}

	public void HandleAdLoaded(object sender, System.EventArgs args) {
		CustomConsole.Log("Banner view loaded");
		// A banner load that completes while the banner is hidden is not shown.
		if(adVisible){
			bannerView.Show();
		}
	}

	/// <summary>
	/// Each run waits 30 seconds, reloads the banner and starts a fresh copy of itself;
	/// StopAllCoroutines in RemoveBanner ends the chain.
	/// </summary>
	IEnumerator RefreshAD(){
		yield return new WaitForSeconds(AD_TIME);
		bannerView.LoadAd(createAdRequest());
		StartCoroutine(RefreshAD());
	}

	public static void ShowInterstitial(){
		if (instance.interstitial.IsLoaded()) {
			instance.interstitial.Show();
			// A shown interstitial is used up, so a new one is loaded straight away.
			instance.RequestInterstitial();
		}else{
			CustomConsole.Log ("Admob Interstitial not loaded");
		}
	}


	public static void RemoveBanner(){
		if(instance.active){
			instance.active = false;
			instance.StopAllCoroutines();
		}
		if(adVisible)	
			instance.bannerView.OnAdLoaded -= instance.HandleAdLoaded;
		if(instance.bannerView != null)
			instance.bannerView.Destroy();
	}

	public static void HideBunner(){
		if(SaveLoadParams.AdsEnabled){
			if(adVisible){
				instance.bannerView.OnAdLoaded -= instance.HandleAdLoaded;
				adVisible = false;
				instance.bannerView.Hide();
			}
		}
	}

	public static void ShowBunner(){
		if(SaveLoadParams.AdsEnabled){
			CustomConsole.Log("Banner flag "+adVisible.ToString());
			if(!adVisible){
				adVisible = true;
				instance.bannerView.OnAdLoaded += instance.HandleAdLoaded;
				instance.bannerView.Show();
			}
		}
	}

}
