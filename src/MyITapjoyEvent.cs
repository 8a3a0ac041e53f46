/*
 * Wraps one Tapjoy placement, named by eventName, which is created lazily on the first Show or
 * RequestPlacement. Show displays content that is ready; otherwise it requests content. When asked
 * to show on load, it instead calls the no-content listeners or sets a flag so that ContentIsReady
 * shows the content later. Placements marked screenAD also clear waitForScreenAD on MyTapjoy when
 * content appears. After a dismissal the one-shot disappear listeners run and content is requested
 * again.
 */
using UnityEngine;
using TapjoyUnity;

[System.Serializable]public class MyITapjoyEvent{

	public string eventName;
	public bool screenAD;
	bool showOnLoaded;
	TJPlacement placement;

	System.Action onNoContent;
	System.Action onContentDidDisappear;



	public void AddFailedEventListener(System.Action listener){
		onNoContent+= listener;
	}
	public void AddContentDidDisappear(System.Action listener){
		onContentDidDisappear+=listener;
	}
	public void CleaerFailedEventListeners(){
		onNoContent = null;
		onContentDidDisappear = null;
	}

	public bool Avaliable{
		get{
			// Requires the placement to exist already; unlike Show, this does not call Init, and
			// neither does ForceShow.
			return placement.IsContentAvailable();
		}
	}

	public void ShowOnLoad(){Show (true);}
	public void ForceShow(){placement.ShowContent();}


	public bool Show(bool showOnLoad = false){
		Init ();
		if (placement.IsContentReady ()) {
			CustomConsole.Log ("Show content for "+eventName);
			placement.ShowContent();
			return true;
		} else {
			CustomConsole.Log ("Not ready "+eventName + " "+showOnLoad);
			// No-content listeners take precedence over deferring the show, and in that case no
			// request is made.
			if (showOnLoad) {
				if (onNoContent != null) {
					onNoContent ();
					return false;
				} else {
					this.showOnLoaded = true;
				}
			}
			this.RequestPlacement ();
		}
		return false;
	}
	void Init(){
		if (this.placement == null) {
			CustomConsole.Log ("TJ Placement init " + this.eventName);
			this.placement = TJPlacement.CreatePlacement (this.eventName);
			// These are static events shared by every placement, so ContentIsReady and
			// ContentDidDisappear compare placement names.
			TJPlacement.OnContentDismiss += new TJPlacement.OnContentDismissHandler (this.ContentDidDisappear);
			TJPlacement.OnContentReady += new TJPlacement.OnContentReadyHandler (this.ContentIsReady);
			TJPlacement.OnRequestFailure += delegate(TJPlacement _placement, string error) {
				CustomConsole.Log ("TJ RequestFailure " + error+" "+this.eventName);
			};
			TJPlacement.OnRequestSuccess += delegate(TJPlacement _placement) {
				CustomConsole.Log ("TJ RequestSucess " + this.eventName);
			};
			TJPlacement.OnContentShow += delegate(TJPlacement _placement) {
				if (this.screenAD && MyTapjoy.instance.screenAdActual){
					MyTapjoy.instance.waitForScreenAD = false;
				}
			};
		}
	}

	public void RequestPlacement(){
		Init ();
		if (!placement.IsContentReady()) {
			CustomConsole.Log ("TJ Requesting content for "+this.eventName);
			placement.RequestContent ();		
		}
	}
	
	public void ContentDidDisappear(TJPlacement _placement) {
		CustomConsole.Log ("TJ Content disappear "+this.eventName+" placement name "+_placement.GetName());

		if (this.eventName == _placement.GetName()) {
			if (onContentDidDisappear != null) {
				onContentDidDisappear();
			}
			// Disappear listeners are cleared after one call, so each must be added again for
			// every showing.
			onContentDidDisappear = null;
			this.RequestPlacement ();
		}
	}

	public void ContentIsReady(TJPlacement _placement)
	{
		CustomConsole.Log ("Content is ready for " + this.eventName);
		if (this.showOnLoaded && this.eventName == _placement.GetName())
		{
			this.showOnLoaded = false;
			// A screen ad is shown only while MyTapjoy still wants one, but it always ends the
			// wait.
			if (screenAD) {
				if (MyTapjoy.instance.screenAdActual)
				{
					this.placement.ShowContent ();
				}
				MyTapjoy.instance.waitForScreenAD = false;
			} else {
				this.placement.ShowContent ();
			}
		}
	}

}
