/*
 * Shows one challenge tile in a selection menu and handles its lock state and selection. Init
 * compares challengeNumber with the unlocked limit for the current level mode, then either locks
 * the tile or unlocks it and shows a trophy badge saved in PlayerPrefs. The first touch on an
 * unlocked tile selects it and moves the pane's shared indicator. A second touch on the same tile
 * stores its stadium and asks the pane to continue. Init must run before touches, because isLocked
 * starts true and stadium is only set there.
 */
using UnityEngine;

public class PickChallenge : MonoBehaviour
{
	public ChallengePane control;
	public Material locked;
	public Material unlocked;
	public Material copper;
	public Material silver;
	public Material gold;
	public GameObject badge;
	/// <summary>
	/// When this is 0, Init places the indicator on this tile.
	/// </summary>
	public int challengeNumber;
	private int stadium;
	
	private bool isLocked = true;
	
	public void Init()
	{
		if(challengeNumber == 0)
		{
			control.indicator.SetPosition(transform.localPosition);	
		}
		
		// Each mode has its own slot in Global.unlockedChallenge and its own key prefix. For
		// example, challenge 3 in OnlyTimeMode reads "trophy13". A missing key gives -1, which
		// hides the badge.
		switch(Global.matchInfo.levelMode)
		{
			case LevelMode.OnlyBallsMode :
				if(challengeNumber <= Global.unlockedChallenge[0])
				{
					int trophy = PlayerPrefs.GetInt("trophy0" + challengeNumber, -1);
					UnlockChallenge(trophy);
				}
				else
				{
					LockChallenge();
				}
			stadium = 2;
			break;
			
			case LevelMode.OnlyTimeMode :
				if(challengeNumber <= Global.unlockedChallenge[1])
				{
					int trophy = PlayerPrefs.GetInt("trophy1" + challengeNumber, -1);
					UnlockChallenge(trophy);
				}
				else
				{
					LockChallenge();
				}
			stadium = 0;
			break;
			
			case LevelMode.BallsAndTimeMode :
				if(challengeNumber <= Global.unlockedChallenge[2])
				{int trophy = PlayerPrefs.GetInt("trophy2" + challengeNumber, -1);
				UnlockChallenge(trophy);
				}
				else
				{
					LockChallenge();
				}
			stadium = 1;
			break;
			
			case LevelMode.SimonSays :
				if(challengeNumber <= Global.unlockedChallenge[3])
				{
				int trophy = PlayerPrefs.GetInt("trophy3" + challengeNumber, -1);
				UnlockChallenge(trophy);
				}
				else
				{
					LockChallenge();
				}
			stadium = 2;
			break;
			
			case LevelMode.KeepUp :
				if(challengeNumber <= Global.unlockedChallenge[4])
				{
				int trophy = PlayerPrefs.GetInt("trophy4" + challengeNumber, -1);
				UnlockChallenge(trophy);
				}
				else
				{
					LockChallenge();
				}
			stadium = 2;
			break;
			
			case LevelMode.EndlessMelody :
				if(challengeNumber <= Global.unlockedChallenge[5])
				{
				int trophy = PlayerPrefs.GetInt("trophy5" + challengeNumber, -1);
				UnlockChallenge(trophy);
				}
				else
				{
					LockChallenge();
				}
			stadium = 2;
			break;
		}
	}
	
	private void OnTouchUp()
	{
		if(isLocked == false)
		{
			if(Global.matchInfo.challengeNum  == challengeNumber)
			{
				Global.matchInfo.stadiumNum = stadium;
				// NextAction is looked up by its string name, so renaming it on ChallengePane
				// stops this call without a compile error.
				control.Invoke ("NextAction", 0);	
			}
			else
			{
				Global.matchInfo.challengeNum = challengeNumber;
				control.indicator.SetPosition(transform.localPosition);
			}
		}
	}
	
	private void LockChallenge()
	{
		badge.SetActive(false);
		renderer.material = locked;
		renderer.material.SetAlpha(0.5f);
		isLocked = true;
	}
	
	private void UnlockChallenge(int trophy)
	{
		renderer.material = unlocked;
		renderer.material.SetAlpha(1f);
		isLocked = false;
		
		// Trophy values 0, 1 and 2 map to copper, silver and gold. Any other value, including -1,
		// hides the badge.
		switch(trophy)
		{
			case 0 :
			badge.renderer.material = copper;
			break;
			
			case 1 :
			badge.renderer.material = silver;
			break;
			
			case 2 :
			badge.renderer.material = gold;
			break;
			
			default:
			badge.SetActive(false);
			break;
		}
	}

}
