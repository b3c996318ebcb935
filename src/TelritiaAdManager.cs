/*
 * Wraps Chartboost interstitials: Start initializes the SDK and caches the configured locations
 * one after another, with each cache success or failure triggering the next until the list is used
 * up. Ads that finish showing are cached again.
 */
using UnityEngine;
using System.Collections.Generic;

public class TelritiaAdManager
{
	List<string> _locations;
	int _index;

	public TelritiaAdManager()
	{
	
	}
	
	public void Start(string androidAppId, string androidAppSignature, string iosAppId, string iosAppSignature, List<string> locations)
	{
		Chartboost.init(androidAppId, androidAppSignature, iosAppId, iosAppSignature, true);
		_locations = locations;
		_index = 0;
		
		Chartboost.didFinishInterstitialEvent += didFinishInterstitialEvent;
		Chartboost.didCacheInterstitialEvent += didCacheInterstitialEvent;
		Chartboost.didFailToCacheInterstitialEvent += Fail;
		
		// An empty list gets a single null entry, which caches the default location; this adds to
		// the list passed in.
		if(_locations.Count == 0)
		{
			_locations.Add(null);
		}
		Chartboost.cacheInterstitial(_locations[_index++]);
	}

	public void showAd(string location = null)
	{
		if(Chartboost.hasCachedInterstitial(location))
		{
			Chartboost.showInterstitial(location);
		}
		else
		{
			Chartboost.cacheInterstitial(location);
		}
	}

	private void didCacheInterstitialEvent(string obj)
	{
		if(_index == _locations.Count)
		{
			Chartboost.didCacheInterstitialEvent -= didCacheInterstitialEvent;
		}
		else
		{
			Chartboost.cacheInterstitial(_locations[_index++]);
		}
	}
	
	private void didFinishInterstitialEvent(string location) 
	{
		Chartboost.cacheInterstitial(location);
	}

	/// <summary>
	/// Treats a failed cache like a success, so one bad location does not stop the chain.
	/// </summary>
	private void Fail(string msg)
	{
		didCacheInterstitialEvent(msg);
	}
}
