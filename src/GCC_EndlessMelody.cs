/*
 * Runs an endless mode in which each correct hit on the glowing chord scores a point and lights
 * the next sound in SoundsOrder. StartMatch lights the first sound after one second. A hit on a
 * chord that is not glowing sets wrongChord, stops swipes and finishes the match a second later.
 * JudgeMatch only reports the score, always with the win material and no trophy.
 */
using UnityEngine;

public class GCC_EndlessMelody : GameControllerChallenge 
{
	/// <summary>
	/// A wrong hit sets this flag, and GlowRandom clears it, so a glowing chord hit before the
	/// pending finish scores nothing.
	/// </summary>
	bool wrongChord;
	int soundNumber;

	public override void InitLevel()
	{
		audioControl.ambient.mute = true;
		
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
		score = 0;

		ui.SetTextLabel("Score: ", score );
		Invoke( "GlowRandom", 1.0f );
	}

	protected override void JudgeMatch()
	{
		CancelInvoke( "GlowRandom" );
		ui.resultsPane.goalsPlayer.text = score.ToString();
		ui.HideNextButton();
		ui.ShowTrophy( -1 );
		resultsModels.Enable(true);
		ui.resultsPane.result.material = ui.resultsPane.resultWinMat;
		ui.resultsPane.MPPlayAgain.SetActive( true );
		ui.menuBar.SetActive(false);
		cams.EnableMatchResultsCam();
	}

	public override bool SoundPlayed( Chords chord )
	{
		if(chord.IsGlowing)
		{
			if(wrongChord)
			{
				return false;
			}
			else
			{
				score ++;
				soundNumber ++;
				ui.SetTextLabel("Score: ", score );
				Invoke("GlowRandom", 0.1f);
				return true;
			}
		}
		else
		{
			wrongChord = true;
			Invoke("FinishMatch", 1f);
			isReadyForSwipe = false;
			return false;
		}
	}

	void GlowRandom()
	{
		wrongChord = false;

		// Steps through SoundsOrder in sequence, not at random, and wraps to index 0 past the end.
		// With 3 sounds, the fourth glow lights the first sound again.
		if(soundNumber < levelController.SoundsOrder.Length)
		{
			levelController.chordsSounds.GlowSoundInEndless(levelController.SoundsOrder[soundNumber]);
		}
		else
		{
			soundNumber = 0;
			levelController.chordsSounds.GlowSoundInEndless(levelController.SoundsOrder[soundNumber]);
		}
	}

	protected override void BallHitGoal()
	{
		base.BallHitGoal();
		Invoke( "BallReset", 0f );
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
}
