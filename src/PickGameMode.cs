/*
 * A game mode button in the menu. Init sets whether it is locked from Global.unlockedChallenge and
 * subscribes to the matching unlock event. Touch input goes to ButtonsGlowController for hit
 * testing, and NextAction records the chosen mode in Global.matchInfo before moving on.
 */
using UnityEngine;

public class PickGameMode : MonoBehaviour {
	public MMControl menuPanes;
	public ButtonsGlowController control;
	public GameObject glow;
	public Transform background;
	public string nextAction;
	public LevelMode levelMode;
	public GameObject buyText;

	public bool locked;
	public bool inited;

	public void Init(){
		inited = true;
		glow.renderer.material.SetAlpha (0);

		// A slot value of -1 means locked. Modes not listed here keep their current locked value.
		if (levelMode == LevelMode.BallsAndTimeMode){
			if (Global.unlockedChallenge[2] == -1){
				Global.UnlockChallengeEvent1 += Unlock;
				locked = true;
			}else locked = false;
		}else if (levelMode == LevelMode.OnlyTimeMode){
			if (Global.unlockedChallenge[1] == -1){
				Global.UnlockChallengeEvent1 += Unlock;
				locked = true;
			}else locked = false;	
		}else if (levelMode == LevelMode.KeepUp){
			if (Global.unlockedChallenge[4] == -1){
				Global.UnlockChallengeEvent2 += Unlock;
				locked = true;
			}else locked = false;	
		}else if (levelMode == LevelMode.EndlessMelody){
			if (Global.unlockedChallenge[5] == -1){
				Global.UnlockChallengeEvent2 += Unlock;
				locked = true;
			}else locked = false;
		}

		if (buyText != null){
			if (locked) buyText.SetActive(true);
			else buyText.SetActive (false);
		}
	}

	public void OnTouchUp(){
		Vector2 input = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// A release counts only while inited is set, which ButtonsGlowController clears after
		// starting a mode. Drags only update the glow.
		if (inited) control.CheckButton (input, false);
	}

	public void OnTouchDrag(){
		Vector2 input = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		control.CheckButton (input, true);
	}

	public void NextAction(){	
		MatchInfo info = new MatchInfo ();
		info.levelMode = levelMode;
		info.player = Global.nations [Global.PlayerNationNum];
		Global.matchInfo = info;
		// EndlessMelody skips nextAction and goes straight to the game with stadium 2 and
		// challenge 0. Other modes call the menu method named by nextAction.
		if (levelMode == LevelMode.EndlessMelody){
			info.stadiumNum = 2;
			info.challengeNum = 0;
			menuPanes.Game();
		}
		else menuPanes.Invoke (nextAction, 0);
	}

	private void Unlock(){
		locked = false;
		if (buyText != null) buyText.SetActive (false);
	}

	/// <summary>
	/// Unsubscribes from both events, since which one was joined is not stored.
	/// </summary>
	private void OnDestroy(){
		Global.UnlockChallengeEvent1 -= Unlock;
		Global.UnlockChallengeEvent2 -= Unlock;
	}
}
