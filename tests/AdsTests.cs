/*
 * Checks the ad set-up done by ADSInitialization and its wrappers mostly through what they print,
 * captured with Output. Banner timing uses Play, which advances game time in half-second frames,
 * so the tests count "shown" lines over chosen spans. The Tapjoy tests drive MyITapjoyEvent
 * objects directly.
 */
using System;
using TapjoyUnity;
using UnityEngine;
using Xunit;

public class AdsTests : HostTest {
	const string Banner = "AdMob banner YOUR_ADMOB_BANNER_UNIT_ID ";

	[Fact]
	public void InitializeShowsTheBannerAndReloadsItEvery30Seconds() {
		string start = Output(ADSInitialization.Initialize);
		Assert.Contains("AdBuddiz publisher key YOUR_ADBUDDIZ_PUBLISHER_KEY", start);
		Assert.Contains("Unity Ads initialized with YOUR_UNITY_ADS_GAME_ID", start);
		Assert.Contains("AdBuddiz ads cached", start);
		Assert.Contains(Banner + "shown", start);
		// Game time adds up across the three calls. 29 s (58 frames) gives no reload, 1.5 s more
		// reaches 30.5 s and gives exactly one, and 30 s more, to 60.5 s, gives one more.
		Assert.Equal(0, Count(Output(() => Play(29f)), Banner + "shown"));
		Assert.Equal(1, Count(Output(() => Play(1.5f)), Banner + "shown"));
		Assert.Equal(1, Count(Output(() => Play(30f)), Banner + "shown"));
	}

	[Fact]
	public void InterstitialIsRequestedAgainAfterItShows() {
		ADSInitialization.Initialize();
		Assert.Contains("AdMob interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID shown", Output(MyAdMob.ShowInterstitial));
		// The second call must also print "shown", so an interstitial must be ready again after
		// the first one was shown.
		Assert.Contains("AdMob interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID shown", Output(MyAdMob.ShowInterstitial));
	}

	[Fact]
	public void HiddenBannerStaysHiddenOnReloadUntilShown() {
		ADSInitialization.Initialize();
		Assert.Contains(Banner + "hidden", Output(MyAdMob.HideBunner));
		// 31 s passes the 30 s reload, which must not show a hidden banner; after ShowBunner the
		// next reload shows it again.
		Assert.DoesNotContain(Banner + "shown", Output(() => Play(31f)));
		Assert.Contains(Banner + "shown", Output(MyAdMob.ShowBunner));
		Assert.Contains(Banner + "shown", Output(() => Play(30f)));
	}

	[Fact]
	public void RemovedBannerIsDestroyedAndNotReloaded() {
		ADSInitialization.Initialize();
		Assert.Contains(Banner + "destroyed", Output(MyAdMob.RemoveBanner));
		Assert.DoesNotContain("Banner view loaded", Output(() => Play(61f)));
	}

	[Fact]
	public void WithAdsRemovedInitializeMakesNoAdMobAds() {
		SaveLoadParams.RemoveAds();
		string start = Output(ADSInitialization.Initialize);
		Assert.Contains("AdBuddiz ads cached", start);
		Assert.DoesNotContain("banner", start, StringComparison.OrdinalIgnoreCase);
	}

	[Fact]
	public void AdColonyManagerIsOneAndConfigured() {
		ADCAdManager manager = null;
		// Only the first read of Instance is captured, so one configuration line means it was
		// configured once. The second read must return that same object, and it must be the only
		// manager in the scene.
		string output = Output(() => manager = ADCAdManager.Instance);
		Assert.Same(manager, ADCAdManager.Instance);
		Assert.True(manager);
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(ADCAdManager)));
		Assert.Equal(1, Count(output, "AdColony configured: version 1.1, app YOUR_ADCOLONY_APP_ID, zones YOUR_ADCOLONY_ZONE_ID"));
	}

	[Fact]
	public void VideoMutesTheGameOnlyWhenThePlayerHasNotMuted() {
		ADCAdManager manager = ADCAdManager.Instance;
		// HostTest leaves the volume at 1, so a video start drops it to 0 and the finish restores
		// 1. With SaveLoadParams.mute set, neither call changes the volume, so the 0.3 set between
		// them survives.
		AdColony.OnVideoStarted();
		Assert.Equal(0f, AudioListener.volume);
		AdColony.OnVideoFinished(true);
		Assert.Equal(1f, AudioListener.volume);
		SaveLoadParams.mute = true;
		AdColony.OnVideoStarted();
		Assert.Equal(1f, AudioListener.volume);
		AudioListener.volume = 0.3f;
		AdColony.OnVideoFinished(true);
		Assert.Equal(0.3f, AudioListener.volume);
	}

	[Fact]
	public void ShowOnLoadCallsTheNoContentListenerOrShowsTheContentWhenItArrives() {
		MyITapjoyEvent withListener = new MyITapjoyEvent { eventName = "offerwall" };
		int failures = 0;
		withListener.AddFailedEventListener(() => failures++);
		Assert.DoesNotContain("Tapjoy content shown", Output(withListener.ShowOnLoad));
		Assert.Equal(1, failures);
		MyITapjoyEvent without = new MyITapjoyEvent { eventName = "level_complete" };
		// Show(true) returns false because nothing is ready at the call, yet the content is shown
		// once it arrives, before Output returns.
		Assert.Contains("Tapjoy content shown: level_complete", Output(() => Assert.False(without.Show(true))));
	}

	[Fact]
	public void DismissCallsTheDisappearListenerOnceAndRequestsAgain() {
		MyITapjoyEvent tapjoyEvent = new MyITapjoyEvent { eventName = "bonus" };
		int dismissed = 0;
		tapjoyEvent.AddContentDidDisappear(() => dismissed++);
		tapjoyEvent.RequestPlacement();
		// The placement was requested first, so Show succeeds. The disappear listener runs once,
		// Avaliable is true again, and a second Show does not run the listener again.
		Assert.True(tapjoyEvent.Show());
		Assert.Equal(1, dismissed);
		Assert.True(tapjoyEvent.Avaliable);
		Assert.True(tapjoyEvent.Show());
		Assert.Equal(1, dismissed);
	}

	[Fact]
	public void ScreenAdShowsOnlyWhileWantedAndClearsTheWait() {
		MyTapjoy tapjoy = new GameObject("Tapjoy").AddComponent<MyTapjoy>();
		tapjoy.waitForScreenAD = true;
		MyITapjoyEvent late = new MyITapjoyEvent { eventName = "screen_late", screenAD = true };
		// A screen ad that arrives while screenAdActual is unset is not shown, but waitForScreenAD
		// is still cleared.
		Assert.DoesNotContain("Tapjoy content shown", Output(() => late.Show(true)));
		Assert.False(tapjoy.waitForScreenAD);
		tapjoy.screenAdActual = tapjoy.waitForScreenAD = true;
		MyITapjoyEvent wanted = new MyITapjoyEvent { eventName = "screen", screenAD = true };
		Assert.Contains("Tapjoy content shown: screen", Output(() => wanted.Show(true)));
		Assert.False(tapjoy.waitForScreenAD);
	}
}
