/*
 * Runs a challenge that is won by destroying all shields within a ball allowance. Each goal resets
 * the ball through BallReset. BallReset finishes the match one second later when no balls remain,
 * or when all shields are down and restartFromUI is false. JudgeMatch grades the balls left into
 * three trophy tiers, keeps the best tier under the trophy0 key and unlocks the next challenge.
 */
using UnityEngine;

public class GCC_BallsLimit : GameControllerChallenge 
{
	public override void InitLevel()
	{
		shields = levelController.ShieldsInLevel(); 
		balls = levelController.BallsInLevel();
		ui.SetBallsLeft( balls );
		AdsHandler.DisplayWithRotation(KeyStore.placementNameFullscreenPostScore);
		ui.ShowPopup();
	}
	
	protected override void JudgeMatch()
	{
		
		if( shields == 0 )
		{
			//win
			AchievementsController.UnlockAchievement(TypeOfAchievement.Challenge, "That was easy");
			// With 9 balls and 3 shields, (9 - 3 + 1) / 3 = 2.33, so tier 1 starts at 2 balls left
			// and tier 2 starts at 4.
			float partStarsBalls = (((levelController.BallsInLevel() - levelController.ShieldsInLevel()) + 1)/ 3f);
			int oldResult = PlayerPrefs.GetInt("trophy0" + Global.matchInfo.challengeNum, -1);
			if(balls >= 0 && balls < Mathf.FloorToInt(partStarsBalls))
			{
				ui.ShowTrophy(0);
				if(oldResult == -1)
				{
					PlayerPrefs.SetInt("trophy0" + Global.matchInfo.challengeNum, 0);
				}
			}
			else if(balls >= Mathf.FloorToInt(partStarsBalls) && balls < Mathf.FloorToInt(2 * partStarsBalls))
			{
				ui.ShowTrophy(1);
				if(oldResult < 1)
				{
					PlayerPrefs.SetInt("trophy0" + Global.matchInfo.challengeNum, 1);
				}
			}
			else if(balls >= Mathf.FloorToInt(2 * partStarsBalls))
			{
				ui.ShowTrophy(2);
				if(oldResult < 2)
				{
					PlayerPrefs.SetInt("trophy0" + Global.matchInfo.challengeNum, 2);
				}
			}
			if(Global.unlockedChallenge[0] < Global.challengesInMode)
			{
				// Advances and saves the unlock counter only when the won challenge is the highest
				// unlocked one.
				if(Global.matchInfo.challengeNum == Global.unlockedChallenge[0])
				{
					Global.unlockedChallenge[0]++;
					if(Global.unlockedChallenge[0] == Global.challengesInMode)
					{
						AchievementsController.UnlockAchievement(TypeOfAchievement.Challenge, "Balls of fury");
					}
					Global.SetUnlockedChallenges();
				}
			}
			ui.ShowNextButton();
			resultsModels.Enable(true);
			ui.resultsPane.result.material = ui.resultsPane.resultWinMat;
		}
		else
		{
			//dissapoint
			AchievementsController.UnlockAchievement(TypeOfAchievement.Challenge, "So many shields");
			ui.HideNextButton();
			resultsModels.Enable(false);
			ui.resultsPane.result.material = ui.resultsPane.resultLoseMat;
			ui.resultsPane.MPPlayAgain.SetActive( true );
			ui.menuBar.SetActive(false);
		}
		cams.EnableMatchResultsCam();
	}
	
	protected override void BallHitGoal()
	{
		base.BallHitGoal();
		Invoke("BallReset", 0f );
	}

	protected override void BallReset()
	{
		CancelInvoke("BallReset");
		if( levelController.keeperEnabled ) keeper.Reset();
		ball.Reset();
		if( balls == 0)
		{		
			gateHit = false;
			isReadyForSwipe = false;
			Invoke("FinishMatch", 1.0f );
		}
		else
		{
			if( levelController.keeperEnabled ) keeper.Reset();
			gateHit = false;
			
			isReadyForSwipe = true;
			if( shields == 0 && !restartFromUI)
			{
				Invoke("FinishMatch", 1.0f );
			}
			else
			{
				isReadyForSwipe = true;	
			}
		}
	}

	public override void RestartMatch()
	{
		// Cancels a queued finish so that it cannot end the restarted match, and sets
		// restartFromUI before the base restart runs.
		CancelInvoke( "FinishMatch" );
		restartFromUI = true;
		ball.Reset();
		base.RestartMatch();
	}
}
