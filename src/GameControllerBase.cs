/*
 * Holds the scene references shared by game modes and turns a swipe into a shot vector. InitMatch
 * restores the normal time scale and physics step, and BallHit is subscribed to GameTrigger events
 * and removed again on destroy. The swipe and hit handlers here do nothing and are filled in by
 * subclasses.
 */
using UnityEngine;

public class GameControllerBase : MonoBehaviour
{

	public ResultsModels resultsModels;
	
	// results
	public Material resultsMaterial;
	
	public GameSceneCameras cams;
	
	public Ball ball;
	public Keeper keeper;
	
	public AudioControl audioControl;
	
	public bool isReadyForSwipe = false;
	
	protected float baseFixedDeltaTime = 0.01f;
		
	public virtual void InitMatch(MatchInfo matchInfo)
	{
		Debug.Log("[GC] InitMatch: Base");
		
		SetTimescale(1);
		Time.fixedDeltaTime = baseFixedDeltaTime;
		
		AdsHandler.RemoveBannerFromView();
	}

	/////////////////////////////////////////////
	// Swiping

	public virtual bool SwipeStarted()
	{
		return false;
	}

	public virtual void Swipe(Vector2 swipeVector, float swipeTime)
	{
		
	}

	public virtual void SwipeCancelled()
	{

	}
	
	protected ShotInfo CreateShotInfo(Vector2 launchVector, float launchTime)
	{
		return CreateShotInfo(launchVector.x, launchVector.y, launchTime);
	}
	
	protected ShotInfo CreateShotInfo(float launchVectorX, float launchVectorY, float launchTime)
	{
		// horizontal
		float magnitude = Mathf.Sqrt((launchVectorX * launchVectorX) + (launchVectorY * launchVectorY));
		// Horizontal speed depends only on swipe direction, reaching ±150 for a sideways swipe;
		// the vertical part ignores the first 70 units and caps at 170 before scaling. Swipe
		// (0,170) over 0.4 s gives x 0, y 60, z 300, normalised, then times 1.5 - 0.4/2.4 ≈ 1.333
		// and 220, a speed of about 293.
		float x = (launchVectorX / magnitude) * 150;
		
		// vertical
		float y = Mathf.Clamp(launchVectorY - 70, 0, 170) * 0.6f;
		
		// forward
		float z = 300;
		
		Vector3 newVector = new Vector3(x, y, z);
		newVector /= newVector.magnitude;
		newVector *= 1.5f -( launchTime / 2.4f);
		newVector *= 220;
		return new ShotInfo(newVector);
	}
	
	public void LaunchRandomKeeper()
	{
		// Two independent draws put x in about -0.83..0.83 and y in -0.24..0.96.
		keeper.MoveToShotPosition(-(Random.value * 500-250)/300, (Random.value * 300-60)/250);
	}
	
	private void SetTimescale(float newTimescale)
	{
		Time.timeScale = newTimescale;
	}
		
	/////////////////////////////////////////////
	// Events
	
	public void RegisterForChallengeEvents() {
		Debug.Log("[GC] Registering for challenge events");
		// Each register call adds another subscription and each unregister removes one.
		GameTrigger.TriggerFiredEvent += BallHit;
	}
	
	protected virtual void ButtonPressed()
	{}

	public void RegisterForMultiEvents()
	{
		
		Debug.Log("[GC] Registering for multi events");
		GameTrigger.TriggerFiredEvent += BallHit;
		
	}

	public void UnregisterFromMultiEvents()
	{
		Debug.Log("[GC] Unregistering from events");
		GameTrigger.TriggerFiredEvent -= BallHit;
	}

	void OnDestroy()
	{
		UnregisterFromMultiEvents();
	}

	public virtual void BallHit(GameTrigger.Type type)
	{}
	
	// To implement in MP
	public virtual bool IsMp() {
		return false;
	}
	
	public virtual void AppraterCallback(string message)
	{
		if (message == "UserDontRateApp")
		{
			PlayerPrefs.SetString("isRated", "true");
		}
		else if (message == "UserWillRateApp")
		{
			PlayerPrefs.SetString("isRated", "true");
		}
		else // RemindMeLater
		{
			Global.appraterRemindMeLater = true;
		}
		PlayerPrefs.Save();
	}
}
