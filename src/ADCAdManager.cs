/*
 * Keeps one persistent AdColony manager across scenes and configures AdColony with a single video
 * zone at startup. The Instance getter finds or creates the component, detaches it from any parent
 * and marks it DontDestroyOnLoad. Awake destroys any duplicate before configuring. Video start and
 * finish events mute and then restore the global audio listener, unless the game is already muted.
 */
using UnityEngine;

public class ADCAdManager : MonoBehaviour  {
	public static ADCAdManager Instance{
		get{
			if(_instance==null){
				Init();
				}
			return _instance;
		}
	}

	public const string VIDEO_ID = "YOUR_ADCOLONY_ZONE_ID";
	public string version = "1.1";

	string appId = string.Empty;

	static ADCAdManager _instance;


	static void Init(){
		if(_instance==null){
			// A manager already in the scene is kept; a new object is created only when none is
			// found.
			_instance = FindObjectOfType(typeof(ADCAdManager)) as ADCAdManager;
			if(_instance==null){
				_instance = new GameObject("ADCAdManager").AddComponent<ADCAdManager>();
			}
			_instance.transform.parent = null;
			DontDestroyOnLoad(_instance.gameObject);
		}
	}

	void Awake(){
		// Instance may resolve to a different manager that was found first; that copy wins and
		// this one's whole GameObject is removed.
		if(Instance != this){
			Destroy(this.gameObject);
			return;
		}
		appId = "YOUR_ADCOLONY_APP_ID";
		CustomConsole.Log("INIT AD COLONY");
		AdColony.Configure(version, appId, new string[] {VIDEO_ID});
		AdColony.OnVideoFinished += delegate(bool ad_shown) {
			CustomConsole.Log("Video finihed");
		};
		
		AdColony.OnAdAvailabilityChange += delegate(bool available, string id) {
			CustomConsole.Log(available+" "+id);
		};
		AdColony.OnVideoStarted += delegate() {
			if(!SaveLoadParams.mute){
				AudioListener.volume = 0;
			}
		};
		// This is a second OnVideoFinished handler, so both it and the logging handler run when a
		// video ends.
		AdColony.OnVideoFinished += delegate(bool ad_shown) {
			if(!SaveLoadParams.mute){
				AudioListener.volume = 1;
			}
		};
	}

}

public class ADCVideoZone{
	public ADCVideoZoneType zoneType;
	public string zoneId = string.Empty;
	public ADCVideoZone(string newZoneId, ADCVideoZoneType newVideoZoneType){
		zoneId = newZoneId;
		zoneType = newVideoZoneType;
	}
}
