// Stand-in for the Tapjoy SDK (TapjoyUnity), an ad service that can't be reached here: requested content
// is blank and ready at once; shown content is used up and the blank ad closes at once.
using System;

namespace TapjoyUnity {
	public class TJPlacement {
		public delegate void OnRequestSuccessHandler(TJPlacement placement);
		public delegate void OnRequestFailureHandler(TJPlacement placement, string error);
		public delegate void OnContentReadyHandler(TJPlacement placement);
		public delegate void OnContentShowHandler(TJPlacement placement);
		public delegate void OnContentDismissHandler(TJPlacement placement);

		public static OnRequestSuccessHandler OnRequestSuccess;
		public static OnRequestFailureHandler OnRequestFailure;
		public static OnContentReadyHandler OnContentReady;
		public static OnContentShowHandler OnContentShow;
		public static OnContentDismissHandler OnContentDismiss;

		readonly string placementName;
		bool ready;

		TJPlacement(string placementName) { this.placementName = placementName; }

		public static TJPlacement CreatePlacement(string placementName) { return new TJPlacement(placementName); }

		public string GetName() { return placementName; }
		public bool IsContentReady() { return ready; }
		public bool IsContentAvailable() { return ready; }

		public void RequestContent() {
			if (OnRequestSuccess != null) OnRequestSuccess(this);
			ready = true;
			if (OnContentReady != null) OnContentReady(this);
		}

		public void ShowContent() {
			Console.WriteLine("Tapjoy content shown: " + placementName);
			if (OnContentShow != null) OnContentShow(this);
			ready = false;
			if (OnContentDismiss != null) OnContentDismiss(this);
		}
	}
}
