using UnityEngine;

/// <summary>
/// Shows the message of a shot result on the match's banner.
/// </summary>
public class ShotResultPopup : MonoBehaviour {

	public OverlaySlider slider;

	public float time = 1f;
	public float delay = 1f;

	public void Play (ShotResultType type) {
		switch (type) {
		case ShotResultType.SimonSays_Focus:
			slider.Slide("Listen!", time, delay);
			break;
		case ShotResultType.SimonSays_Repeat:
			slider.Slide("Your turn!", time, delay);
			break;
		}
	}

	/// <summary>
	/// The wording follows who shot: the player or the opponent.
	/// </summary>
	public void Play (ShotResult result, bool playerShot) {
		switch (result) {
		case ShotResult.Goal:
			slider.Slide(playerShot ? "Goal!" : "Goal conceded", time, delay);
			break;
		case ShotResult.Saved:
			slider.Slide(playerShot ? "Saved by the keeper" : "Great save!", time, delay);
			break;
		case ShotResult.Missed:
			slider.Slide(playerShot ? "Missed!" : "The opponent missed", time, delay);
			break;
		case ShotResult.Post:
			slider.Slide("Post!", time, delay);
			break;
		case ShotResult.TieBreaker:
			slider.Slide("Tie breaker!", time, delay);
			break;
		}
	}
}
