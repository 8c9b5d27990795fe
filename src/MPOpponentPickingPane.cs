/*
 * Fades the whole pane in or out over 0.4 s and reports completion after 0.45 s.
 */
using UnityEngine;

public class MPOpponentPickingPane : MMPane
{
	public override void Show(string nextAction, string previousAction, string cancelAction)
	{
		base.Show(nextAction, previousAction, cancelAction);

		iTween.FadeTo(gameObject, 1, 0.4f);
		Invoke("ShowingFinished", 0.45f);
	}
	
	public override void Hide ()
	{
		base.Hide();

		iTween.FadeTo(gameObject, 0, 0.4f);
		Invoke("HidingFinished", 0.45f);
	}
}
