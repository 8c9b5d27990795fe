/*
 * Fades the whole pane in or out over 0.5 s and reports completion 0.1 s after the fade ends.
 */
using UnityEngine;

public class MPArenaPane : MMPane
{
	public override void Show(string nextAction, string previousAction, string cancelAction)
	{
		base.Show(nextAction, previousAction, cancelAction);
		
		iTween.FadeTo(gameObject, 1, 0.5f);
		
		Invoke("ShowingFinished", 0.6f);
	}
	
	public override void Hide ()
	{
		base.Hide();
		
		iTween.FadeTo(gameObject, 0, 0.5f);
		
		Invoke("HidingFinished", 0.6f);
	}
	
	void GetArenaAction()
	{
		
	}
}
