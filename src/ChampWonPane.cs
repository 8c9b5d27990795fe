/*
 * Shows the championship-won screen using the player's nation as the winner. A white flash fades
 * out, and partway through it Flashed reveals the player model, the winner ball and the texts.
 */
using UnityEngine;

public class ChampWonPane : MMPane
{
	public GameObject bg;
	public Transform winnerNationBall;
	public GameObject player;
	public Material winnerUniform;
	public GameObject texts;
	public GameObject back;
	
	public override void Init()
	{
		base.Init();
		
		SerializeData();
	}
	
	public override void Show (string nextAction, string previousAction, string cancelAction)
	{
		base.Show(nextAction, previousAction, cancelAction);
		
		Nationality winner = Global.championship.playerNation;
		winnerNationBall.renderer.material.mainTexture = winner.GetFlagTexture();
		winnerNationBall.SetEulerY(winner.displayRotation);
		// winnerUniform is a material asset, so its new texture applies to every renderer that
		// uses it.
		winnerUniform.mainTexture = winner.GetUniformTexture();
		
		iTween.ColorTo(bg, iTween.Hash("color", Color.white, "time", 0.2f));
		iTween.FadeTo(bg, iTween.Hash("alpha", 0f, "time", 0.5f));
		
		// At 0.4 s the flash has mostly faded, so the player, ball and texts appear just before
		// ShowingFinished at 0.5 s.
		Invoke("Flashed", 0.4f);
		Invoke("ShowingFinished", 0.5f);
	}
	
	void Flashed()
	{
		player.SetActive(true);
		winnerNationBall.gameObject.SetActive(true);
		texts.SetActive(true);
	}
	
	public override void Hide ()
	{
		base.Hide();
		
		// Hide plays no tween, so it reports completion after 0.1 s.
		Invoke("HidingFinished", 0.1f);
	}
}
