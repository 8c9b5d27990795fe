/*
 * Slides the mode-picking panels and the label into fixed local positions on show and back out on
 * hide, and fades the back button with them. Its two button actions set the inherited nextAction
 * and run it at once.
 */
using UnityEngine;

public class MPModePickPane : MMPane
{
	public GameObject penaltyPane;
	public GameObject timeAttackPane;
	public GameObject label;
	public GameObject back;
	
	public override void Show(string nextAction, string previousAction, string cancelAction)
	{
		base.Show(nextAction, previousAction, cancelAction);
		
		iTween.FadeTo(back, 1, 0.4f);
		iTween.MoveTo(label, iTween.Hash("y", 50f, "islocal", true, "time", 0.4f));
		iTween.MoveTo(penaltyPane, iTween.Hash("x", -60f, "islocal", true, "time", 0.4f));
		iTween.MoveTo(timeAttackPane, iTween.Hash("x", -20f, "islocal", true, "time", 0.4f));
		
		Invoke("ShowingFinished", 0.45f);
	}
	
	public override void Hide ()
	{
		base.Hide();
		
		iTween.FadeTo(back, 0, 0.4f);
		iTween.MoveTo(label, iTween.Hash("y", 80f, "islocal", true, "time", 0.4f));
		// On hide the penalty panel leaves to the left at -150 and the time-attack panel to the
		// right at 70.
		iTween.MoveTo(penaltyPane, iTween.Hash("x", -150f, "islocal", true, "time", 0.4f));
		iTween.MoveTo(timeAttackPane, iTween.Hash("x", 70f, "islocal", true, "time", 0.4f));
		
		Invoke("HidingFinished", 0.45f);
	}
	
	void PenaltyAction()
	{
		// nextAction is overwritten before NextAction runs, so this button's target replaces the
		// one given to Show.
		nextAction = "ShowMPStadiums";
		NextAction();
	}
	
	void ChallengeAction()
	{
		nextAction = "MPOpenFriendlist";
		NextAction();
	}
}
