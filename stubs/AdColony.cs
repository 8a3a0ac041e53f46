// Stand-in for the AdColony SDK, a video ad service that can't be reached here: Configure prints what it
// was given; the video events are public delegates that the network, here a test's own call, invokes.
using System;

public enum ADCVideoZoneType { Interstitial }

public static class AdColony {
	public delegate void VideoStartedDelegate();
	public delegate void VideoFinishedDelegate(bool ad_shown);
	public delegate void AdAvailabilityChangeDelegate(bool available, string zoneId);

	public static VideoStartedDelegate OnVideoStarted;
	public static VideoFinishedDelegate OnVideoFinished;
	public static AdAvailabilityChangeDelegate OnAdAvailabilityChange;

	public static void Configure(string appVersion, string appId, params string[] zoneIds) {
		Console.WriteLine("AdColony configured: version " + appVersion + ", app " + appId + ", zones " + string.Join(",", zoneIds));
	}
}
