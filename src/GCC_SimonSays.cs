using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Memory challenge: the game auto-kicks the first progress chords of levelController.SoundsOrder,
/// then the player must repeat them in order; one wrong chord ends the match.
/// </summary>
public class GCC_SimonSays : GameControllerChallenge {

	// Auto play simon says chords.
	protected bool startMelodyPlaying = false;
	
	// Local varialbles that represents to progress of this challenge
	private int progress = 0;
	
	// List of chords saved the player to in order to match with the simon says challenge.
	protected List<Chords.Sounds> soundsList = new List<Chords.Sounds>();
	
	public override void InitLevel() {
		
		audioControl.MuteSpecificSounds(true);
		
		ui.HideScoreLabel();
		ui.HideBallsLeft();
		ui.restartButton.SetActive(false);
		
		// Only the chords used by this level's order are switched on, so ActiveSounds and
		// SoundIndex in AutoPlaySound count just these.
		levelController.chordsSounds.ToggleOn(levelController.SoundsOrder);
		
		soundsList.Clear();
		StopCoroutine("PlayMelodyCor");
		
		AdsHandler.DisplayWithRotation(KeyStore.placementNameFullscreenPostScore);
		
		ui.ShowPopup();
	}
	
	// Method that start the actual game
	public override void StartMatch() {
		Debug.Log("[GC] StartMatch");
		
		ui.Toggle(true);
		
		if(!IsMp())
			ui.SetupTimer();
		
		// Reset the keeper
		if(levelController.keeperEnabled)
			keeper.Reset();
		
		ui.swipeCanvas.SetActive(true);
		
		soundsList.Clear();
		// progress is the number of chords in the current round, starting at one; it is one past
		// the last fully repeated round until FinishMatch decrements it.
		progress = 1;
		isReadyForSwipe = false;
		
		StartCoroutine("SimonSays");
	}
	
	protected override void JudgeMatch() {
		StopCoroutine("SimonSays");
		
		// Undo the extra step: after a wrong chord progress is the round that failed, and after a
		// full clear it is Length + 1, so this yields the count of rounds completed.
		progress--;
		
		// Example: 10 chords and 7 rounds completed gives 0.7, the minimum for a win; 0.85 and
		// above gives silver, and only a full clear (1.0) gives gold.
		float success = ((float)progress) / levelController.SoundsOrder.Length;
		
		ui.resultsPane.goalsPlayer.text = progress.ToString();
		
		// Trophy key is "trophy" + mode index 3 + challenge number; -1 means none saved yet, and
		// the stored trophy is only ever raised, never lowered.
		int currentTrophy = PlayerPrefs.GetInt("trophy3" + Global.matchInfo.challengeNum, -1);
		
		if(success >= 0.7f) {
			AchievementsController.UnlockAchievement(TypeOfAchievement.Challenge, "That was easy");
			
			ui.ShowNextButton();
			resultsModels.Enable(true);
			
			ui.resultsPane.result.material = ui.resultsPane.resultWinMat;
			
			if(success < 0.85f) {
				ui.ShowTrophy(0);
				if(currentTrophy == -1)
					PlayerPrefs.SetInt("trophy3" + Global.matchInfo.challengeNum, 0);
			} else if (success < 1f) {
				ui.ShowTrophy(1);
				if(currentTrophy < 1)
					PlayerPrefs.SetInt("trophy3" + Global.matchInfo.challengeNum, 1);
			} else {
				ui.ShowTrophy(2);
				if(currentTrophy < 2)
					PlayerPrefs.SetInt("trophy3" + Global.matchInfo.challengeNum, 2);
			}
			
			// Unlock the next challenge only when this is the highest unlocked one, so replaying
			// an earlier challenge never advances the unlock count.
			if(Global.unlockedChallenge[3] < Global.challengesInMode && Global.matchInfo.challengeNum == Global.unlockedChallenge[3]) {
				Global.unlockedChallenge[3]++;
				if(Global.unlockedChallenge[3] == Global.challengesInMode)	
					AchievementsController.UnlockAchievement(TypeOfAchievement.Challenge, "Balls of fury");
				Global.SetUnlockedChallenges();
			}
			
		} else {
			
			ui.HideNextButton();
			resultsModels.Enable(false);
			
			ui.resultsPane.result.material = ui.resultsPane.resultLoseMat;
			
			ui.resultsPane.MPPlayAgain.SetActive(true);
			ui.menuBar.SetActive(false);
		}
		
		cams.EnableMatchResultsCam();
	}
	
	
	/// <summary>
	/// Returns true to accept a chord hit, false on a mistake; while the melody is auto-playing,
	/// the game's own kicks are accepted without being checked.
	/// </summary>
	public override bool SoundPlayed(Chords chord) {
		
		// Once the end is decided (a finish pending or done) hits count no more, so soundsList.Count,
		// the position reached in the current round, stays below progress and in SoundsOrder.
		if(startMelodyPlaying || turnEnded || IsInvoking("FinishMatch"))
			return true;
		
		if(chord.sound == levelController.SoundsOrder[soundsList.Count]) {
			soundsList.Add(chord.sound);
			if(soundsList.Count == progress) {
				// If more chords remain, start the next, longer round; otherwise the whole order
				// was repeated and the match ends after a second.
				if(progress < levelController.SoundsOrder.Length) {
					progress++;
					soundsList.Clear();
					isReadyForSwipe = false;
					StartCoroutine("SimonSays");
				} else {
					progress++;
					Invoke("FinishMatch",1f);
				}
			}
		} else {
			Invoke("FinishMatch",1f);
			return false;
		}
			
		return true;
	}
	
	// private method that auto play a sound and fire a ball to it.
	// Used for simon says.
	private void AutoPlaySound(Chords.Sounds chord){
		
		// Distance between balls
		float distance = 260f / levelController.chordsSounds.ActiveSounds;
		
		// Determine the position of the button of the given sound
		int position = levelController.chordsSounds.SoundIndex(chord);
		
	    LaunchBall(new Vector2(-130f + (position) * distance,220f), 1.0f);
		
	}
	
	private IEnumerator SimonSays() {
		
		ui.SetTextLabel("Progress: ",progress);
		
		// To avoid enabling the swipe area.
		startMelodyPlaying = true;
		
		isReadyForSwipe = false;
		
		ui.shotResultPopup.Play(ShotResultType.SimonSays_Focus);
		yield return new WaitForSeconds(1.5f);
		
		// To make this faster
		Time.timeScale = 1.5f;
		
		for(int i=0; i<progress; i++){
			AutoPlaySound(levelController.SoundsOrder[i]);
			yield return new WaitForSeconds(1f);
		}
		
		Time.timeScale = 1f;
		
		isReadyForSwipe = true;
		
		// Let the player play the chords again
		startMelodyPlaying = false;
		
		ui.shotResultPopup.Play(ShotResultType.SimonSays_Repeat);
			
		yield return new WaitForSeconds(1.5f);
		
	}
	
	protected override void BallHitGoal()
	{
		base.BallHitGoal();
		Invoke("BallReset", 0);
	}
	
	protected override void BallReset()
	{
		CancelInvoke("BallReset");
		ball.Reset();
		// While the melody auto-plays, swiping stays disabled; SimonSays re-enables it after the
		// last chord.
		if (!startMelodyPlaying)
		{
			isReadyForSwipe = true;
		}
	}
	
	public override void RestartMatch() {
		
		// Stop the round coroutine and the pending finish so neither fires on the newly restarted
		// match.
		StopCoroutine("SimonSays");
		CancelInvoke("FinishMatch");
		
		levelController.InitLevels();
		
		restartFromUI = true;
		ball.Reset();
		
		base.RestartMatch();
	}
}
