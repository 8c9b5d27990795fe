/*
 * Sets up Burstly ad placements and handles their event callbacks to show full-screen ads outside
 * CashShopScene and GameScene. Rotation ads are gated by two static counters, which TryShowAd
 * reads and a takeover event resets. The static x4Show flag rises on a rotationx4 or menu takeover
 * and drops on its dismissal, and it holds back the plain rotation ad while set.
 */
using UnityEngine;

public class BurstlyUI : MonoBehaviour {
	static public int rotationAdCounter = 0;
	static public int rotationAdCounter4x = 0;
	static public bool adEntryShowed = false;
	static bool x4Show;

	string appId = "YOUR_BURSTLY_APP_ID";
	string zoneId = "YOUR_BANNER_ZONE_ID";
	string screen_entryZoneId = "YOUR_ENTRY_ZONE_ID";
	string screen_menuZoneId = "YOUR_MENU_ZONE_ID";
	string screen_rotationZoneId = "YOUR_ROTATION_ZONE_ID";
	string screen_rotationx4ZoneId = "YOUR_ROTATIONX4_ZONE_ID";
	
	void Awake(){
		DontDestroyOnLoad (gameObject);
	}
	
	void Burstly () 
	{
		BurstlyAds.setCallbackGameObjectName("SplashControll");
		
		// Create banner
		BurstlyAds.createBannerPlacement("Banner", appId, zoneId, 0, 0, Screen.width, Screen.height);
		BurstlyAds.createInterstitialPlacement("screen_entry", appId, screen_entryZoneId);
		BurstlyAds.createInterstitialPlacement("screen_menu", appId, screen_menuZoneId);
		BurstlyAds.createInterstitialPlacement("screen_rotation", appId, screen_rotationZoneId);
		BurstlyAds.createInterstitialPlacement("screen_rotationx4", appId, screen_rotationx4ZoneId);

		BurstlyAds.showAd("Banner");
		BurstlyAds.addBannerToView("Banner");
		
		BurstlyAds.showAd("Banner");
		BurstlyAds.setBannerRefreshRate("Banner", 20);
		BurstlyAds.removeBannerFromView("Banner");
	}
	
	void Start () {}

	/// <summary>
	/// Both checks run in the same call, so with the x4 counter at 4 and the plain counter at 3
	/// both ads may be requested unless x4Show is already set. An uncached ad is only queued for
	/// caching here. The cached event in BurstlyCallback shows it later.
	/// </summary>
	static public void TryShowAd(){
		Debug.Log ("X3 = " + rotationAdCounter + ", X4 = " + rotationAdCounter4x);

		if (rotationAdCounter4x >= 4) {
			Debug.Log ("ROTATIONx4 > 4 !!!!!!");
			if (Application.loadedLevelName != "CashShopScene" && Application.loadedLevelName != "GameScene") {
				if (!BurstlyAds.isAdCached("screen_rotationx4")) {
					BurstlyAds.cacheAd("screen_rotationx4");
				}	
				else {
					BurstlyAds.showAd("screen_rotationx4");
				}
			}
		}

		if (rotationAdCounter >= 3 && !x4Show) {
			Debug.Log ("ROTATION > 3 !!!!!!");
			if (Application.loadedLevelName != "CashShopScene" && Application.loadedLevelName != "GameScene") {
				if (!BurstlyAds.isAdCached("screen_rotation")) {
					BurstlyAds.cacheAd("screen_rotation");
				}	
				else {
					BurstlyAds.showAd("screen_rotation");
				}
			}
		}
	}
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Expects "placement|number" with the number in decimal, then compares its hexadecimal form:
	/// "screen_menu|16" gives "10", the hidden event. Only the exact values listed are handled, so
	/// a code such as 3 becomes "3" and matches no branch.
	/// </summary>
	void BurstlyCallback (string message){
		string[] words = message.Split ('|');

		int event_num = System.Convert.ToInt32 (words [1]);
		string hexValue = event_num.ToString("X");

		if (hexValue.Equals("1")) {
			Debug.Log("[BURSTLY CALLBACK] BurstlyEventSucceeded - " +words[0] + ", scene = " + Application.loadedLevelName);
		}
		
		if (hexValue.Equals("2")) {
			Debug.Log("[BURSTLY CALLBACK] BurstlyEventFailed - " +words[0]);
			// A failed menu ad falls back to the rotation ads.
			if(words[0].Equals("screen_menu")){
				Debug.Log("Failed to show entry ad, trying to show rotation ads.");
				TryShowAd();
			}

		}
		
		if (hexValue.Equals("4")) {
			Debug.Log("[BURSTLY CALLBACK] BurstlyEventTakeoverFullscreen - " +words[0] + ", scene = " + Application.loadedLevelName);
			if(words[0] == "screen_entry"){
				adEntryShowed = true;		
			}

			// A menu takeover resets both counters, so it counts as both a rotation and a
			// rotationx4 showing.
			if (words [0].Equals ("screen_rotation") || words[0].Equals("screen_menu")) {
				rotationAdCounter = 0;
			}
	
			if (words [0].Equals ("screen_rotationx4") || words[0].Equals ("screen_menu")) {
				rotationAdCounter4x = 0;
				x4Show = true;
			}
		
		}
		
		if (hexValue.Equals("8")) {
			Debug.Log("[BURSTLY CALLBACK] BurstlyEventDismissFullscreen - " +words[0]);
			if(words[0].Equals("screen_rotationx4") || words[0].Equals("screen_menu")){
				x4Show = false;
			}
		}
		
		if (hexValue.Equals("10")) {
			Debug.Log("[BURSTLY CALLBACK] BurstlyEventHidden - " +words[0]);
		}
		
		if (hexValue.Equals("20")) {
			Debug.Log("[BURSTLY CALLBACK] BurstlyEventShown - " +words[0]);
		}
		
		if (hexValue.Equals("40")) {
			Debug.Log("[BURSTLY CALLBACK] BurstlyEventCached - " +words[0]);
			// Any placement that finishes caching is shown at once unless the current scene is one
			// where ads are kept off.
			if(!Application.loadedLevelName.Equals("CashShopScene") && !Application.loadedLevelName.Equals("GameScene") ){
				BurstlyAds.showAd(words[0]);
			}else{
				Debug.Log("[BURSTLY CALLBACK] Cant show Ad because the scene is " + Application.loadedLevelName);
			}


		}
		
		if (hexValue.Equals("80")) {
			Debug.Log("[BURSTLY CALLBACK] BurstlyEventClicked - " +words[0]);
		}
	}
}
