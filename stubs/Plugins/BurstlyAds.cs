// Stands in for BurstlyAds, the ad service plug-in (not rebuilt). No network and no callbacks: it
// keeps the placements created and which of them are cached, and prints what the service would show.
using System.Collections.Generic;
using UnityEngine;

public static class BurstlyAds {
	// Placement name -> true for a banner, false for a fullscreen (interstitial) ad.
	private static Dictionary<string, bool> placements = new Dictionary<string, bool>();
	private static HashSet<string> cached = new HashSet<string>();

	// No callbacks are sent, so the callback object is not kept.
	public static void setCallbackGameObjectName(string name){
	}

	public static void createInterstitialPlacement(string name, string appId, string zoneId){
		placements[name] = false;
	}

	public static void createBannerPlacement(string name, string appId, string zoneId, float x, float y, float width, float height){
		placements[name] = true;
	}

	public static void setBannerRefreshRate(string name, float seconds){
	}

	public static void cacheAd(string name){
		cached.Add(name);
	}

	/// <summary>
	/// True when cacheAd was called for the placement since it was last shown.
	/// </summary>
	public static bool isAdCached(string name){
		return cached.Contains(name);
	}

	public static void showAd(string name){
		bool banner;
		if(!placements.TryGetValue(name, out banner)){
			Debug.Log("[Ads] no placement " + name + ", nothing shown");
		} else if(banner){
			Debug.Log("[Ads] showing banner " + name);
		} else if(cached.Contains(name)){
			Debug.Log("[Ads] showing " + name);
		} else {
			Debug.Log("[Ads] " + name + " has no ad cached, nothing shown");
		}
		cached.Remove(name);
	}

	public static void addBannerToView(string name){
		Debug.Log("[Ads] banner " + name + " added to the view");
	}

	public static void removeBannerFromView(string name){
		Debug.Log("[Ads] banner " + name + " removed from the view");
	}
}
