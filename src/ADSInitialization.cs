/*
 * Sets up AdBuddiz, Unity Ads and AdMob in one static call; an exception is logged and skips the
 * remaining steps.
 */
using UnityEngine;

public class ADSInitialization : MonoBehaviour {
	
	// Use this for initialization
	public static void Initialize () {
		try{
			AdBuddizBinding.SetAndroidPublisherKey ("YOUR_ADBUDDIZ_PUBLISHER_KEY");
			UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
			AdBuddizBinding.CacheAds ();
			MyAdMob.Init();
		}catch(System.Exception ex){
			CustomConsole.Log("Ads Init ERROR "+ex.Message);

		}
	}	
}
