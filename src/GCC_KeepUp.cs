/*
 * Runs a challenge in which the player must hit chords in the order that SoundsOrder gives.
 * GlowNextChord lights the expected chord and skips Pause entries. SoundPlayed advances
 * soundNumber on a correct hit and lights the next chord, while a wrong hit stops swipes and
 * finishes the match a second later. PlayMelody launches one ball for each non-Pause entry and
 * ignores hits while it runs. JudgeMatch grades the fraction of the sequence completed.
 */
using UnityEngine;
using System.Collections;

public class GCC_KeepUp : GameControllerChallenge 
{
	int soundNumber;
	/// <summary>
	/// True while PlayMelody runs, so that SoundPlayed ignores hits from the balls it launches.
	/// </summary>
	bool melodyPlaying = false;
	
	public override void InitLevel()
	{
		audioControl.MuteSpecificSounds(true);
		ui.HideScoreLabel();
		levelController.chordsSounds.ToggleOn(levelController.SoundsOrder);
		AdsHandler.DisplayWithRotation(KeyStore.placementNameFullscreenPostScore);
		ui.ShowPopup();
	}
	
	public override void StartMatch()
	{
		Debug.Log ("[GC] StartMatch");

		ui.Toggle( true );
		if( !IsMp() )
		{
			ui.SetupTimer();
		}
		if(levelController.keeperEnabled) keeper.Reset();
		ui.swipeCanvas.SetActive(true);
		soundNumber = 0;
		ui.SetTextLabel("Sounds left: ", levelController.SoundsOrder.Length - soundNumber);

		Invoke( "GlowNextChord", 1.0f );
	}
	
	protected override void JudgeMatch()
	{
		
		// The 1f factor forces float division: 7 of 10 sounds gives 0.7 and wins, where integer
		// division would give 0. Skipped Pause entries count toward soundNumber.
		float finished = 1f * soundNumber/levelController.SoundsOrder.Length;
		ui.resultsPane.goalsPlayer.text = soundNumber.ToString();
		
		int oldResult = PlayerPrefs.GetInt("trophy4" + Global.matchInfo.challengeNum, -1);
		if(finished >= 0.7f)
		{
			//win
			AchievementsController.UnlockAchievement(TypeOfAchievement.Challenge, "That was easy");
			
			ui.ShowNextButton();
			resultsModels.Enable(true);
			ui.resultsPane.result.material = ui.resultsPane.resultWinMat;
			
			// Below 0.85 earns tier 0, below 1 earns tier 1, and a complete sequence earns tier 2.
			// Each tier is stored under trophy4 only if it beats the saved result.
			if(finished < 0.85f)
			{
				
				ui.ShowTrophy(0);
				if(oldResult == -1)
				{
					PlayerPrefs.SetInt("trophy4" + Global.matchInfo.challengeNum, 0);
				}
			}
			else if(finished < 1f)
			{
				
				ui.ShowTrophy(1);
				if(oldResult < 1)
				{
					PlayerPrefs.SetInt("trophy4" + Global.matchInfo.challengeNum, 1);
				}
			}
			else if(finished >= 1f)
			{
				
				ui.ShowTrophy(2);
				if(oldResult < 2)
				{
					PlayerPrefs.SetInt("trophy4" + Global.matchInfo.challengeNum, 2);
				}
			}
			if(Global.unlockedChallenge[4] < Global.challengesInMode)
			{
				
				if(Global.matchInfo.challengeNum == Global.unlockedChallenge[4])
				{
					Global.unlockedChallenge[4]++;
					if(Global.unlockedChallenge[4] == Global.challengesInMode)
					{
						AchievementsController.UnlockAchievement(TypeOfAchievement.Challenge, "Balls of fury");
					}
					Global.SetUnlockedChallenges();
				}
			}
		}
		else
		{
			//dissapoint
			
			turnEnded = true;
			ui.ShowTrophy( -1 );
			ui.HideNextButton();
			
			resultsModels.Enable(false);
			ui.resultsPane.result.material = ui.resultsPane.resultLoseMat;

			ui.resultsPane.MPPlayAgain.SetActive( true );
			ui.menuBar.SetActive(false);
		}
		cams.EnableMatchResultsCam();
	}

	public override bool SoundPlayed( Chords chord )
	{
		// While the demo melody plays, auto-launched balls hitting chords count neither way, nor do
		// hits once the end is decided: the last chord hit, or a finish pending or done.
		if(melodyPlaying || soundNumber == levelController.SoundsOrder.Length || turnEnded || IsInvoking("FinishMatch"))
		{
			return true;
		}
		if(chord.sound == levelController.SoundsOrder[soundNumber])
		{
			if(soundNumber < levelController.SoundsOrder.Length)
			{
				soundNumber ++;
				ui.SetTextLabel("Sounds left: ", levelController.SoundsOrder.Length - soundNumber);
				Invoke("GlowNextChord", 0.1f);
				
			}
			else
			{
				isReadyForSwipe = false;
				Invoke("FinishMatch", 1f);
			}
			return true;
		}
		else
		{
			isReadyForSwipe = false;
			Invoke("FinishMatch", 1f);
			return false;
		}

	}
	protected override void BallHitGoal()
	{
		base.BallHitGoal();
		Invoke( "BallReset", 0f );
	}

	void GlowNextChord()
	{
		if(soundNumber < levelController.SoundsOrder.Length)
		{
			// Skips Pause entries by recursion. With order C, Pause, E and soundNumber at 1, it
			// moves to 2 and lights E. A trailing Pause runs past the end and schedules the
			// finish.
			if(levelController.SoundsOrder[soundNumber] == Chords.Sounds.Pause)
			{
				soundNumber ++;
				GlowNextChord();
				return;
			}
			levelController.chordsSounds.GlowSound(levelController.SoundsOrder[soundNumber]);
		}
		else
		{
			Invoke("FinishMatch", 1f);
		}
	}

	protected override void BallReset()
	{
		CancelInvoke("BallReset");
		ball.Reset();
		isReadyForSwipe = true;
	}

	public override void RestartMatch()
	{
		CancelInvoke( "FinishMatch" );
		restartFromUI = true;
		ball.Reset();
		base.RestartMatch();
	}
	
	
	void AutoPlaySound( Chords.Sounds chord )
	{
		// Spreads sound indices evenly from x = -130 at a fixed height of 220. With 4 active
		// sounds the offset is 65, so indices 0 to 3 map to -130, -65, 0 and 65.
		float offset = 260f / levelController.chordsSounds.ActiveSounds;
		int index = levelController.chordsSounds.SoundIndex( chord );
		LaunchBall( new Vector2( -130 + index * offset, 220 ), 1 );				
	}

	IEnumerator PlayMelody()
	{
		isReadyForSwipe = false;
		melodyPlaying = true;
		yield return new WaitForSeconds( 0.25f );
		// Speeds the game to 1.5 times normal. WaitForSeconds counts scaled time, so each 1.5 s
		// step below lasts about one real second, and Pause entries still take a step.
		Time.timeScale = 1.5f;
		for( int i = 0; i < levelController.SoundsOrder.Length; i++ )
		{
			if( levelController.SoundsOrder[ i ] != Chords.Sounds.Pause )
				AutoPlaySound( levelController.SoundsOrder[ i ] );
			yield return new WaitForSeconds( 1.5f );
		}
		Time.timeScale = 1f;
		melodyPlaying = false;
		
		yield return new WaitForSeconds( 1f );
		GlowNextChord();
		yield break;		
	}

}
