// Stand-in for the AdMob SDK (GoogleMobileAds.Api), an ad service that can't be reached here: its ads
// are blank and load at once; showing, hiding and destroying a banner print what happened.
using System;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition { Bottom }

	public class BannerView {
		readonly string adUnitId;
		public event EventHandler<EventArgs> OnAdLoaded;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) {
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}
		public void Show() { Console.WriteLine("AdMob banner " + adUnitId + " shown"); }
		public void Hide() { Console.WriteLine("AdMob banner " + adUnitId + " hidden"); }
		public void Destroy() { Console.WriteLine("AdMob banner " + adUnitId + " destroyed"); }
	}

	// Loaded from LoadAd until it is shown.
	public class InterstitialAd {
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void Show() {
			loaded = false;
			Console.WriteLine("AdMob interstitial " + adUnitId + " shown");
		}
	}
}
