// Stand-in for the Chartboost ads plug-in: caching marks a location cached, showing a cached one
// records it; its events are raised at once.
using System;
using System.Collections.Generic;

public static class Chartboost
{
	public static Action<string> didFinishInterstitialEvent, didCacheInterstitialEvent, didFailToCacheInterstitialEvent;
	public static readonly List<string> cached = new List<string>();
	public static readonly List<string> shown = new List<string>();

	public static void init(string androidAppId, string androidAppSignature, string iosAppId, string iosAppSignature, bool shouldRequestInterstitialsInFirstSession) { }

	public static void cacheInterstitial(string location)
	{
		if (!cached.Contains(location))
			cached.Add(location);
		didCacheInterstitialEvent?.Invoke(location);
	}

	public static bool hasCachedInterstitial(string location) { return cached.Contains(location); }

	public static void showInterstitial(string location)
	{
		cached.Remove(location);
		shown.Add(location);
		didFinishInterstitialEvent?.Invoke(location);
	}

	internal static void Reset()
	{
		didFinishInterstitialEvent = didCacheInterstitialEvent = didFailToCacheInterstitialEvent = null;
		cached.Clear();
		shown.Clear();
	}
}
