/*
 * Hit-tests a touch point against each game mode button, lights the one under the point and, on
 * release, either starts that mode or buys its unlock.
 */
using UnityEngine;

public class ButtonsGlowController : MonoBehaviour {
	public MainPane control;
	public PickGameMode[] gameModes;
	public StoreController storeController;

	/// <summary>
	/// The hit area is the background's localScale centred on the mode's position, with strict
	/// bounds: a mode at (1,0) with scale (2,1) accepts x between 0 and 2 and y between -0.5 and
	/// 0.5, exclusive. Every glow is cleared first so only the hovered button stays lit.
	/// </summary>
	public void CheckButton(Vector2 position, bool isDrag){
		foreach (PickGameMode gameMode in gameModes) {
			gameMode.glow.renderer.material.SetAlpha(0);

			Vector2 modePosition = gameMode.transform.position;
			Vector2 halfSize = gameMode.background.localScale / 2;

			if (modePosition.x - halfSize.x < position.x && modePosition.x + halfSize.x > position.x && modePosition.y - halfSize.y < position.y && modePosition.y + halfSize.y > position.y){
				gameMode.glow.renderer.material.SetAlpha(1);
				
				if (!isDrag && !gameMode.locked){
					// Clearing inited on every mode makes later OnTouchUp calls ignored, so one
					// release starts only one mode.
					DisableAllColliders();
					gameMode.NextAction();
				}else if (!isDrag && gameMode.locked){
					// Locked modes map to store item 0 or 1. Other locked modes do nothing.
					if (gameMode.levelMode == LevelMode.BallsAndTimeMode || gameMode.levelMode == LevelMode.OnlyTimeMode){
						storeController.PurchaseItem(0);
					}else if (gameMode.levelMode == LevelMode.KeepUp || gameMode.levelMode == LevelMode.EndlessMelody){
						storeController.PurchaseItem(1);
					}
				}
			}
		}
	}

	private void DisableAllColliders(){
		foreach (PickGameMode gameMode in gameModes){
			gameMode.inited = false;
		}
	}
}
