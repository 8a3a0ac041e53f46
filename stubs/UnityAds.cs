// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements), an ad service that can't be reached
// here: it prints what it was given.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static void Initialize(string appId) { Console.WriteLine("Unity Ads initialized with " + appId); }
	}
}
