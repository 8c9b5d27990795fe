using System;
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
	
	/// <summary>
	/// Fixed physics step, restored at every match start because other code can change time
	/// scaling.
	/// </summary>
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
	
	private void SetTimescale(float newTimescale)
	{
		Time.timeScale = newTimescale;
	}
		
	/////////////////////////////////////////////
	// Events
	
	public void RegisterForChallengeEvents() {
		Debug.Log("[GC] Registering for challenge events");
		// Each registration adds another BallHit handler, and a single unregister removes only
		// one, so it should be called once per controller.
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

	/// <summary>
	/// Unsubscribes from the static event so a destroyed controller no longer receives trigger
	/// callbacks.
	/// </summary>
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
		// Declining or agreeing both mark the app as rated; any other message means remind later.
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
