/*
 * Creates, caches and shows the interstitial and banner placements named in KeyStore through
 * BurstlyAds; the display and caching methods return at once when Global.noAds is set. Init must
 * run first to create the placements. Two static counters throttle the pre-score and post-score
 * interstitials, and ResetRotation clears both.
 */
using UnityEngine;

public static class AdsHandler {
	/// <summary>
	/// Call counts for DisplayWithRotation; between calls each holds 0, 1 or 2.
	/// </summary>
	private static int screenCounterPreScore = 0;
	private static int screenCounterPostScore = 0;

	/// <summary>
	/// Stops a second Init from creating the placements again.
	/// </summary>
	private static bool inited;

	public static void Init(){
	
		// Each interstitial is cached right after it is created, so a first show can find an ad
		// ready.
		if(!Global.noAds && inited == false){
			BurstlyAds.createInterstitialPlacement(KeyStore.placementNameFullscreenEntry,KeyStore.appID , KeyStore.zoneIDFullscreenEntry);
			BurstlyAds.cacheAd(KeyStore.placementNameFullscreenEntry);
			
			BurstlyAds.createInterstitialPlacement(KeyStore.placementNameFullscreenPostScore,KeyStore.appID ,KeyStore.zoneIDFullscreenPostScore);
			BurstlyAds.cacheAd(KeyStore.placementNameFullscreenPostScore);
			
				
			BurstlyAds.createInterstitialPlacement(KeyStore.placementNameFullscreenPreScore,KeyStore.appID ,KeyStore.zoneIDFullscreenPreScore);
			BurstlyAds.cacheAd(KeyStore.placementNameFullscreenPreScore);
			
			BurstlyAds.createInterstitialPlacement(KeyStore.placementNameFullscreenMenu,KeyStore.appID , KeyStore.zoneIDFullscreenMenu);
			BurstlyAds.cacheAd(KeyStore.placementNameFullscreenMenu);
			
			BurstlyAds.createInterstitialPlacement(KeyStore.placementNameFullscreenExit,KeyStore.appID , KeyStore.zoneIDFullscreenExit);
			BurstlyAds.cacheAd(KeyStore.placementNameFullscreenExit);
			
			BurstlyAds.createBannerPlacement(KeyStore.placementNameBanner, KeyStore.appID,KeyStore.zoneIDBanner, 0, 0, 0, 0);
			BurstlyAds.showAd(KeyStore.placementNameBanner);
			BurstlyAds.setBannerRefreshRate(KeyStore.placementNameBanner, 15);
			ResetRotation();
			inited = true;
		}
	}
	
	public static void CatcheAd(string placementName){
		
		if(Global.noAds){
			return;
		}
		
		// Requests an ad only when none is cached yet.
		if(!BurstlyAds.isAdCached(placementName)){
			BurstlyAds.cacheAd(placementName);
		}
	}
	
	public static void DisplayWithRotation(string placementName){
		
		if(Global.noAds){
			return;
		}
	
		if(placementName == KeyStore.placementNameFullscreenPostScore){
			// Counts go 1, then 2, then 3 > 2, which shows the ad, resets the count to 0 and
			// caches the next one, so every third call shows; other placement names only log.
			if(++screenCounterPostScore > 2){
				BurstlyAds.showAd(placementName);
				screenCounterPostScore = 0;
				BurstlyAds.cacheAd(placementName);	
			}
		} else if (placementName == KeyStore.placementNameFullscreenPreScore){
			if(++screenCounterPreScore > 2){
				BurstlyAds.showAd(placementName);
				screenCounterPreScore = 0;
				BurstlyAds.cacheAd(placementName);	
			}
		}
		
		Debug.Log("[Burstly logs] Rotation - Pre: "+screenCounterPreScore+", Post: " + screenCounterPostScore);
	}
	
	public static void DisplayWithoutRotation(string placementName, bool banner){
		if(Global.noAds){
			return;
		}
		
		BurstlyAds.showAd(placementName);
		
		// An interstitial is re-cached after showing, so the next call has one ready.
		if(banner){
			BurstlyAds.addBannerToView(placementName);
		} else {
			BurstlyAds.cacheAd(placementName);	
		}
	}
	
	public static void RemoveBannerFromView(){
		BurstlyAds.removeBannerFromView(KeyStore.placementNameBanner);
	}
		
	public static bool IsFullscreenCatched(string placementName){
		return BurstlyAds.isAdCached(placementName);
	}

	public static void ResetRotation(){
		screenCounterPreScore = 0;
		screenCounterPostScore = 0;
		Debug.Log("[Burstly logs] Rotation - Pre: "+screenCounterPreScore+", Post: " + screenCounterPostScore);	
	}

	public static void DisplayExitAd(string placementName){
		if(Global.noAds){
			return;
		}
		
		// An exit ad that is not ready is only requested, and nothing shows this time.
		if(!BurstlyAds.isAdCached(placementName)){
			BurstlyAds.cacheAd (placementName);
			Debug.Log("Ad not cached");
		} else {
			BurstlyAds.showAd(placementName);
			Debug.Log("Showed Exit Ad");
		}
	}
}
