using UnityEngine;

/// <summary>
/// Penalty match: the player shoots, then keeps, five rounds, then extra rounds while level. Each
/// shot is decided by the first contact of the fired ball.
/// </summary>
public class GameControllerPenalty : GameControllerBase {
	
	public Shooter shooter;
	public Uniforms uniforms;
	public VariableEnvElement envElement;
	public UIControl ui;
	
	protected MatchInfo matchInfo;
	
	protected bool playerShooting;
	protected bool shotDecided;
	
	/// <summary>
	/// Seconds from the start of a keeping turn to the opponent's kick.
	/// </summary>
	private float opponentKickDelay = 1.5f;
	
	/// <summary>
	/// The opponent's aim error, passed to ShotInfo.AdjustByError (up to 5 degrees each way).
	/// </summary>
	private float opponentError = 0.1f;
	
	public virtual void Init(MatchInfo matchInfo)
	{
		Debug.Log("[GCP] Init: " + matchInfo.levelMode + ", " + matchInfo.player.GetShareNationName() + " against " + matchInfo.opponent.GetShareNationName());
		
		InitMatch(matchInfo);
		
		this.matchInfo = matchInfo;
		// Global.matchInfo is reused from match to match, so the last scores are cleared.
		matchInfo.Reset();
		
		keeper.control = this;
		uniforms.Init(matchInfo);
		resultsMaterial.mainTexture = matchInfo.player.GetUniformTexture();
		resultsModels.Disable();
		cams.Reset();
		
		ui.Init(matchInfo);
		
		RegisterForChallengeEvents();
		
		playerShooting = true;
		InitTurn();
	}
	
	/// <summary>
	/// Puts ball, keeper and shooter back and turns cameras, kits and goal to whoever shoots.
	/// </summary>
	protected void InitTurn()
	{
		ball.Reset();
		keeper.Reset();
		shooter.Reset();
		shotDecided = false;
		
		if (playerShooting)
		{
			cams.EnableShooterCam();
			cams.ShooterCamPlay(0);
			uniforms.SwapForPlayerShooter();
			envElement.EnvChangeForShooter();
		}
		else
		{
			cams.EnableKeeperCam();
			uniforms.SwapForOpponentShooter();
			envElement.EnvChangeForKeeper();
			Invoke("OpponentKick", opponentKickDelay);
		}
		audioControl.PlayWhistle();
		
		ui.SetRound(matchInfo.round + 1);
		ui.ShowTurn(playerShooting);
		
		Debug.Log("[GCP] Round " + (matchInfo.round + 1) + ": " + (playerShooting ? "shoot" : "keep"));
		
		// While keeping, the swipe makes the player's keeper dive.
		isReadyForSwipe = true;
	}
	
	private void OpponentKick()
	{
		ShotInfo shotInfo = CreateShotInfo(Random.Range(-250f, 250f), Random.Range(70f, 240f), Random.Range(0.3f, 0.8f));
		shotInfo.AdjustByError(opponentError);
		
		shooter.PlayKick(false);
		audioControl.PlayKick();
		ball.Fire(shotInfo);
		Debug.Log("[GCP] The opponent kicks");
	}
	
	/////////////////////////////////////////////
	// Swiping
	
	public override bool SwipeStarted()
	{
		return isReadyForSwipe;
	}
	
	public override void Swipe(Vector2 swipeVector, float swipeTime)
	{
		if (!isReadyForSwipe)
		{
			SwipeCancelled();
			Debug.Log("[GCP] Not ready for swipe");
			return;
		}
		isReadyForSwipe = false;
		
		if (playerShooting)
		{
			shooter.PlayKick(false);
			audioControl.PlayKick();
			ball.Fire(CreateShotInfo(swipeVector, swipeTime));
			cams.ShooterCamPlay(1);
			LaunchRandomKeeper();
			Debug.Log("[GCP] The player kicks");
		}
		else
		{
			// Same scale as LaunchRandomKeeper. The keeper camera faces the shooter, so the screen's
			// right is the keeper's -x.
			keeper.MoveToShotPosition(-Mathf.Clamp(swipeVector.x, -250, 250) / 300, (Mathf.Clamp(swipeVector.y, 0, 300) - 60) / 250);
			Debug.Log("[GCP] The keeper dives");
		}
	}
	
	/////////////////////////////////////////////
	// Events
	
	public override void BallHit(GameTrigger.Type type)
	{
		// Only the first contact of a fired ball counts; the rest wait for the next shot.
		if (!ball.isFired || shotDecided)
		{
			return;
		}
		shotDecided = true;
		isReadyForSwipe = false;
		
		ShotResult result;
		switch (type)
		{
		case GameTrigger.Type.Goal:
			result = ShotResult.Goal;
			break;
		case GameTrigger.Type.Keeper:
			result = ShotResult.Saved;
			audioControl.PlaySave();
			break;
		case GameTrigger.Type.Gate:
			result = ShotResult.Post;
			audioControl.PlayGateHit();
			break;
		default:
			result = ShotResult.Missed;
			break;
		}
		CountShot(result);
		
		ui.shotResultPopup.Play(result, playerShooting);
		ui.SetScore(matchInfo.playerGoals, matchInfo.opponentGoals);
		Debug.Log("[GCP] " + (playerShooting ? "Player's" : "Opponent's") + " shot: " + result + ", score " + matchInfo.playerGoals + " - " + matchInfo.opponentGoals);
		
		// The banner takes two seconds, so the next turn's banner is not dropped.
		Invoke("BallReset", 2.5f);
	}
	
	/// <summary>
	/// Saves and misses count the shooter's failed shots, as CheckChances reads them. A post is a
	/// miss.
	/// </summary>
	private void CountShot(ShotResult result)
	{
		if (playerShooting)
		{
			if (result == ShotResult.Goal)
				matchInfo.playerGoals++;
			else if (result == ShotResult.Saved)
				matchInfo.playerSaves++;
			else
				matchInfo.playerMisses++;
		}
		else
		{
			if (result == ShotResult.Goal)
				matchInfo.opponentGoals++;
			else if (result == ShotResult.Saved)
				matchInfo.opponentSaves++;
			else
				matchInfo.opponentMisses++;
		}
	}
	
	protected virtual void BallReset()
	{
		// The opponent's shot completes a round.
		if (!playerShooting)
		{
			matchInfo.round++;
		}
		
		if (IsMatchOver())
		{
			FinishMatch();
			return;
		}
		
		if (!playerShooting && matchInfo.round == 5)
		{
			Debug.Log("[GCP] Level after five rounds: extra rounds");
			ui.shotResultPopup.Play(ShotResult.TieBreaker, false);
			AchievementsController.UnlockAchievement(TypeOfAchievement.Penalty, "Tie breaker!");
		}
		
		playerShooting = !playerShooting;
		InitTurn();
	}
	
	/// <summary>
	/// CheckChances counts five shots a side, so it holds only within the five rounds. After them a
	/// round decides once it leaves one side ahead.
	/// </summary>
	private bool IsMatchOver()
	{
		if (matchInfo.round < 5 && matchInfo.CheckChances)
		{
			return true;
		}
		return !playerShooting && matchInfo.round >= 5 && !matchInfo.CheckForDraw();
	}
	
	public virtual void FinishMatch()
	{
		bool won = matchInfo.HasPlayerWon();
		Debug.Log("[GCP] Match finished: " + matchInfo.playerGoals + " - " + matchInfo.opponentGoals + (won ? ", won" : ", lost"));
		
		isReadyForSwipe = false;
		ui.ShowMatchResults(matchInfo);
		resultsModels.Enable(won);
		cams.EnableMatchResultsCam();
		
		if (won)
		{
			AchievementsController.UnlockAchievement(TypeOfAchievement.Penalty, "Did I win?");
			if (matchInfo.opponentGoals == 0)
				AchievementsController.UnlockAchievement(TypeOfAchievement.Penalty, "Piece of cake");
			if (matchInfo.round > 5)
				AchievementsController.UnlockAchievement(TypeOfAchievement.Penalty, "Hope smasher");
		}
		else
		{
			AchievementsController.UnlockAchievement(TypeOfAchievement.Penalty, "It's judge's fault!");
		}
		
		// AdvancePhase saves the championship; it returns true when the final is won.
		if (matchInfo.isChampionship && Global.championship.AdvancePhase(matchInfo.playerGoals, matchInfo.opponentGoals))
		{
			Debug.Log("[GCP] Championship won");
			AchievementsController.UnlockAchievement(TypeOfAchievement.Penalty, "I'm number one!");
		}
		
		AppRate.Load();
		
		AdsHandler.DisplayWithRotation(KeyStore.placementNameFullscreenPreScore);
	}
	
	public void LeaveMatch()
	{
		Debug.Log("[GCP] Leaving the match");
		Application.LoadLevel("Menu");
	}
	
	/// <summary>
	/// Escape is the Android back button, which opens the in-match menu.
	/// </summary>
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) {
			ui.ShowMenuAction();
		}
	}
}
