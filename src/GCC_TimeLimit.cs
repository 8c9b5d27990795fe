/*
 * Runs a timed challenge in which the score alone decides the result. InitLevel resets the shot
 * counters and shows the start popup. Each goal counts a completed shield and resets the ball at
 * once. JudgeMatch, reached through the shared FinishMatch, compares the final score with the
 * level's copper, silver and gold thresholds. A passing score saves the best trophy, may unlock
 * the next challenge and grants score achievements.
 */
using UnityEngine;

public class GCC_TimeLimit : GameControllerChallenge {
	
	public override void InitLevel() {
		// Counts shots upward here: in OnlyTimeMode each accepted swipe adds one.
		balls = 0;
		shields = -1;
		shieldsCompleted = 0;
		
		ui.HideBallsLeft();
		
		AdsHandler.DisplayWithRotation(KeyStore.placementNameFullscreenPostScore);
		
		ui.ShowPopup();
	}
	
	protected override void JudgeMatch() {

		if (score >= levelController.currentCopper)
		{
			AchievementsController.UnlockAchievement(TypeOfAchievement.Challenge, "That was easy");
			// A missing key reads as -1, and the saved trophy is only ever raised, so a worse
			// replay keeps the earlier value; score 850 with thresholds 700/800/900 shows trophy 1
			// and writes 1 only if the stored value is below 1.
			int curTrophy = PlayerPrefs.GetInt("trophy1" + Global.matchInfo.challengeNum, -1);

			if (score >= levelController.currentCopper && score < levelController.currentSilver)
			{
				ui.ShowTrophy(0);
				if(curTrophy == -1)
					PlayerPrefs.SetInt("trophy1" + Global.matchInfo.challengeNum, 0);
			}
			else if (score >= levelController.currentSilver && score < levelController.currentGold)
			{
				ui.ShowTrophy(1);
				if(curTrophy < 1)
					PlayerPrefs.SetInt("trophy1" + Global.matchInfo.challengeNum, 1);
			}
			else if (score >= levelController.currentGold)
			{
				ui.ShowTrophy(2);
				if(curTrophy < 2)
					PlayerPrefs.SetInt("trophy1" + Global.matchInfo.challengeNum, 2);
			}
			// Only finishing the highest unlocked challenge moves the unlock counter on, and only
			// until it reaches challengesInMode.
			if (Global.unlockedChallenge[1] < Global.challengesInMode && Global.matchInfo.challengeNum == Global.unlockedChallenge[1])	
			{
				Global.unlockedChallenge[1]++;
				if (Global.unlockedChallenge[1] == Global.challengesInMode)	
					AchievementsController.UnlockAchievement(TypeOfAchievement.Challenge, "Hurry up!");
				Global.SetUnlockedChallenges();
			}
			if(score > 1000)
				AchievementsController.UnlockAchievement(TypeOfAchievement.Challenge, "This is only warmup");
			if(score > 2000)
				AchievementsController.UnlockAchievement(TypeOfAchievement.Challenge, "I can do it better");
			if(score > 5000)
				AchievementsController.UnlockAchievement(TypeOfAchievement.Challenge, "Impressive skill");
			if(score > 10000)
				AchievementsController.UnlockAchievement(TypeOfAchievement.Challenge, "Master level");
			ui.ShowNextButton();
			resultsModels.Enable(true);
			ui.resultsPane.result.material = ui.resultsPane.resultWinMat;
		}
		else
		{
			AchievementsController.UnlockAchievement(TypeOfAchievement.Challenge, "So many shields");
			ui.ShowTrophy(-1);
			ui.HideNextButton();
			resultsModels.Enable(false);
			
			ui.resultsPane.result.material = ui.resultsPane.resultLoseMat;
			
			ui.resultsPane.MPPlayAgain.SetActive(true);
			ui.menuBar.SetActive(false);
		}
		
		cams.EnableMatchResultsCam();
	}	
	
	protected override void BallHitGoal()
	{
		base.BallHitGoal();
		shieldsCompleted++;
		// A zero delay readies the next shot at once, where keeper saves, misses and gate hits
		// wait one second.
		Invoke("BallReset", 0);
	}
	
	protected override void BallReset()
	{
		CancelInvoke("BallReset");
		if (levelController.keeperEnabled)
		{
			keeper.Reset();
		}
		ball.Reset();
		gateHit = false;
		isReadyForSwipe = true;
	}
	

	public override void RestartMatch() {
				
		CancelInvoke("FinishMatch");
		
		restartFromUI = true;
		ball.Reset();
		
		base.RestartMatch();
	}
}
