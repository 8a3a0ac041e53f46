// Stand-in for the AdBuddiz SDK, an ad service that can't be reached here: it prints what it was given.
using System;

public static class AdBuddizBinding {
	public static void SetAndroidPublisherKey(string publisherKey) { Console.WriteLine("AdBuddiz publisher key " + publisherKey); }
	public static void CacheAds() { Console.WriteLine("AdBuddiz ads cached"); }
}
