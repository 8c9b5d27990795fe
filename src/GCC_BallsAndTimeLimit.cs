/*
 * Runs a challenge that is won by destroying all shields with a limited number of balls. Each goal
 * resets the ball. BallReset ends the match one second after the last ball, or blocks further
 * swipes once no shields remain, and BallHitGoal schedules the finish in that case too. JudgeMatch
 * awards a trophy tier from the balls left, stores the best tier and unlocks the next challenge.
 */
using UnityEngine;

public class GCC_BallsAndTimeLimit : GameControllerChallenge 
{
	public override void InitLevel()
	{
		shields = levelController.ShieldsInLevel(); 
		balls = levelController.BallsInLevel();
		ui.SetBallsLeft( balls );
		AdsHandler.DisplayWithRotation( KeyStore.placementNameFullscreenPostScore);
		ui.ShowPopup();
	}
	
	protected override void JudgeMatch()
	{
		
		if( shields == 0 )
		{
			//win
			AchievementsController.UnlockAchievement(TypeOfAchievement.Challenge, "That was easy");
			// Splits the spare balls into thirds. With 10 balls and 4 shields, (10 - 4 + 1) / 3 =
			// 2.33, so 0 to 1 balls left earn tier 0, 2 to 3 earn tier 1, and 4 or more earn tier
			// 2.
			float partStarsBalls = (((levelController.BallsInLevel() - levelController.ShieldsInLevel()) + 1)/ 3f);
			// The stored tier defaults to -1 and is only ever raised, which keeps the best result
			// for each challenge.
			int oldResult = PlayerPrefs.GetInt("trophy2" + Global.matchInfo.challengeNum, -1);
			if(balls >= 0 && balls < Mathf.FloorToInt(partStarsBalls))
			{
				ui.ShowTrophy(0);	
				if(oldResult == -1)
				{
					PlayerPrefs.SetInt("trophy2" + Global.matchInfo.challengeNum, 0);
				}
			}
			else if(balls >= Mathf.FloorToInt(partStarsBalls) && balls < Mathf.FloorToInt(2 * partStarsBalls))
			{
				ui.ShowTrophy(1);
				if(oldResult < 1)
				{
					PlayerPrefs.SetInt("trophy2" + Global.matchInfo.challengeNum, 1);
				}
			}
			else if(balls >= Mathf.FloorToInt(2 * partStarsBalls))
			{
				ui.ShowTrophy(2);
				if(oldResult < 2)
				{
					PlayerPrefs.SetInt("trophy2" + Global.matchInfo.challengeNum, 2);
				}
			}

			if(Global.unlockedChallenge[2] < Global.challengesInMode)
			{
				// Only a win on the highest unlocked challenge advances the unlock counter, so
				// replaying an earlier challenge changes nothing.
				if(Global.matchInfo.challengeNum == Global.unlockedChallenge[2])
				{
					Global.unlockedChallenge[2]++;
					if(Global.unlockedChallenge[2] == Global.challengesInMode)
					{
						AchievementsController.UnlockAchievement(TypeOfAchievement.Challenge, "Great success!");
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
		
		if( shields == 0 && !restartFromUI )
		{
			Invoke( "FinishMatch", 1.0f );
		}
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
			if( shields == 0 )
			{
				isReadyForSwipe = false;  
			}
			else
			{
				isReadyForSwipe = true;
			}
		}
	}

	public override void RestartMatch()
	{
		base.RestartMatch();
		// Cancels a finish still pending from the last goal so that it cannot end the restarted
		// match.
		CancelInvoke( "FinishMatch" );
		restartFromUI = false;
		ball.Reset();
	}
}
