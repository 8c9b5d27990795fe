/*
 * Provides the shared turn cycle for single-player challenges. InitMatch prepares the UI and
 * events and calls InitTurn, which resets turn state and ends in the subclass InitLevel;
 * StartMatch shows the swipe area; FinishMatch shows results once and hands judging to the
 * subclass JudgeMatch. Swipes become shots through LaunchBall and ShootAfterDelay, and GameTrigger
 * hits are routed to per-type handlers that schedule BallReset. isReadyForSwipe is the shared
 * gate: it is cleared when a shot is taken and set again by the subclass BallReset.
 */
using UnityEngine;

public class GameControllerChallenge : GameControllerBase {
	// score
	protected int score = 0;
	protected int minionScore = 0;
	
	// balls
	protected int balls = 0;
	/// <summary>
	/// Raised by subclass goal handling.
	/// </summary>
	protected int shieldsCompleted = 0;	
	protected int shields = 0;
	
	public LevelController levelController;	
	public SPUIControl ui;
	public Material[] ballMats;
	
	public bool restartFromUI = false;
	public bool isPlayerReady = false;
	public bool turnEnded = false;
	
	protected ShotInfo lastShotInfo;
	
	protected MatchInfo matchInfo;
	
	protected bool gateHit = false;
	
	protected ShadowController shadowController;
	
	public override void InitMatch(MatchInfo matchInfo)
	{
		Debug.Log("[GC] InitMatch: Subclass");
		
		base.InitMatch(matchInfo);
		
		this.matchInfo = matchInfo;
		
		// init UI
		ui.Init(this.matchInfo);
		
		shadowController = GetComponentInChildren<ShadowController>();
		
		resultsMaterial.mainTexture = matchInfo.player.GetUniformTexture();
		
		ui.restartButton.SetActive(true);
		
		RegisterForChallengeEvents();
		
		InitTurn();
	}
	
	public virtual void InitTurn()
	{		
		
		Debug.Log("[GC] Init Turn");
		
		levelController.Init();
		matchInfo.Reset();

		ui.restartButton.SetActive(true);
		ui.backToMenu.SetActive(true);
		resultsModels.Disable();
		ui.Reset();
		isReadyForSwipe = false;
		score = 0;
		restartFromUI = false;
		gateHit = false;
		turnEnded = false;
		
		
		cams.Reset();
		cams.EnableChallengeCam();
		
		// Runs last so the subclass setup overrides the shared reset above.
		InitLevel();
	}
	
	// Method that should be implemented in the subclass
	public virtual void InitLevel() {}
	
	// Method that start the actual game
	public virtual void StartMatch() {
		
		Debug.Log("[GC] StartMatch");
		
		ui.Toggle(true);
		
		if(!IsMp())
			ui.SetupTimer();
		
		// Reset the keeper
		if(levelController.keeperEnabled)
			keeper.Reset();
		
		ui.swipeCanvas.SetActive(true);
	}
	
	public virtual void RestartMatch()
	{
		restartFromUI = false;
		InitTurn();
		// Coroutines and invokes are stopped by name, which reaches only those started by name on
		// this component.
		StopCoroutine("ChangeTimescaleToRealtime");
		CancelInvoke("LaunchRandomBall");
	}
	
	public virtual void FinishMatch()
	{
		// Guards against a second finish, from repeated Invoke calls or after a restart from the
		// UI, showing results or ads or judging and saving the match twice.
		if (turnEnded || restartFromUI)
		{
			return;
		}
		
		Debug.Log("[GC] Match finished");
		
		turnEnded = true;
		isReadyForSwipe = false;
		ui.ShowMatchResults(matchInfo, score);
		// Hides any trophy first; JudgeMatch shows the earned one.
		ui.ShowTrophy(-1);
		
		AppRate.Load();
		
		AdsHandler.DisplayWithRotation(KeyStore.placementNameFullscreenPreScore);
		JudgeMatch();
	}
	
	// Method that should be implemented in the subclass: result, trophy and unlocks, once per turn
	protected virtual void JudgeMatch() {}

	public void Reset()
	{
		// Schedules the subclass BallReset with no delay.
		Invoke("BallReset", 0);
	}

	// Events
	private void BallHitKeeper()
	{
		// Keeper saves, misses and gate hits reset the ball after one second; goals are reset by
		// the subclass.
		Invoke("BallReset", 1);
		audioControl.PlaySave();
	}

	private void BallHitMiss()
	{
		Invoke("BallReset", 1);
	}

	protected virtual void BallHitGoal()
	{
		if (levelController.keeperEnabled)
		{
			keeper.Reset();
		}
	}

	private void BallHitGate()
	{
		gateHit = true;
		
		// Gate and kick sounds are skipped in the three chord-playing modes.
		if(levelController.currentLevelMode != LevelMode.KeepUp
				&& levelController.currentLevelMode != LevelMode.EndlessMelody && levelController.currentLevelMode != LevelMode.SimonSays)
			audioControl.PlayGateHit();
		Invoke("BallReset", 1);
	}
	
	public override void BallHit(GameTrigger.Type type)
	{
		// Trigger types not listed are ignored.
		switch (type)
		{
		case GameTrigger.Type.Gate:
			BallHitGate();
			break;
		case GameTrigger.Type.Goal:
			BallHitGoal();
			break;
		case GameTrigger.Type.Keeper:
			BallHitKeeper();
			break;
		case GameTrigger.Type.Miss:
			BallHitMiss();
			break;
		}
	}

	protected virtual void BallReset()
	{
	}

	public virtual void LeaveMatch()
	{
		Application.LoadLevel("Menu");
	}
	
	/////////////////////////////////////////////
	// Swiping

	public override bool SwipeStarted()
	{
		return isReadyForSwipe;
	}

	public override void Swipe(Vector2 swipeVector, float swipeTime)
	{
		if (isReadyForSwipe)
		{
			// Cleared before launching so a second swipe is refused until BallReset sets the flag
			// again.
			isReadyForSwipe = false;
			if(levelController.currentLevelMode == LevelMode.BallsAndTimeMode || levelController.currentLevelMode == LevelMode.OnlyBallsMode)	{
				balls--;
				ui.SetBallsLeft(balls);
			} else if(levelController.currentLevelMode == LevelMode.OnlyTimeMode) {
				// Time-only levels count shots upward instead of spending a ball supply.
				balls++;
			}
			LaunchBall(swipeVector, swipeTime);
		}
		else
		{
			SwipeCancelled();
			Debug.Log("[GC] Not ready for swipe");
		}
	}

	/////////////////////////////////////////////
	// Ball Logic

	public override void SwipeCancelled()
	{
	}

	public void LaunchBall(Vector2 launchVector, float launchTime)
	{
		lastShotInfo = CreateShotInfo(launchVector, launchTime);
		ShotInfoReceived(lastShotInfo);
	}

	public virtual void ShotInfoReceived(ShotInfo si)
	{
		lastShotInfo = si;
		// Stored in lastShotInfo, which ShootAfterDelay reads when the deferred Invoke runs.
		Invoke("ShootAfterDelay", 0f);
		isReadyForSwipe = false;
	}
	
	protected virtual void ShootAfterDelay()
	{
		ball.Fire(lastShotInfo);
		
		if(levelController.currentLevelMode != LevelMode.KeepUp
				&& levelController.currentLevelMode != LevelMode.EndlessMelody && levelController.currentLevelMode != LevelMode.SimonSays)
			audioControl.PlayKick();
		
		if (levelController.keeperEnabled)
		{
			LaunchRandomKeeper();
		}
	}

	public void IncreaseScore(int amount)
	{
		// Only a positive amount counts as a shield hit; zero or negative changes the score alone.
		if(amount > 0)
			shields--;
		score += amount;
		ui.SetScore(score);
	}
	
	public void AddBalls(int amount)
	{
		balls += amount;
		ui.SetBallsLeft(balls);
	}
	
	public void AddTime(int seconds)
	{			
		ui.shotResultPopup.Play(ShotResult.TieBreaker, false);
		// Restarts the timer at 0 minutes 15 seconds.
		ui.minutes = 0;		
		ui.seconds = 15;
		ui.SetupTimer();
	}
	
	public int Score
	{
		get { return score; }
	}
	
	public int MinionScore
	{
		get { return minionScore; }
	}
	
	public bool GateHit
	{
		get { return gateHit; }
	}

	

	public virtual void ToggleKeeper(bool enable)
	{
		keeper.gameObject.SetActive(enable);
		// Needs shadowController, which is found in InitMatch, so call this only after InitMatch.
		shadowController.ToggleShadowFor(keeper.hips, enable);
	}

	/////////////////////////////////////////////
	// UI
	private void OnDestroy() {
		UnregisterFromMultiEvents();
	}

	private void Update()
	{
		// Escape, which is also the Android back button, opens the in-game menu.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			ui.ShowMenuAction();
		}
	}
	
	/// <summary>
	/// Default for modes without chords: reports every sound as not matched.
	/// </summary>
	public virtual bool SoundPlayed(Chords chord) {
		return false;
	}
	
}
