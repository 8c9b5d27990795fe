/*
 * Shows a waiting state until OpponentAccepted or OpponentRejected swaps it for a matching text.
 * Show resets both texts and the rejection flag. Hide fades out over 1 s after a rejection, and
 * over 0.3 s otherwise.
 */
using UnityEngine;

public class MPWaitingPane : MMPane
{
	public GameObject waitingGroup;
	public GameObject rejectedText;
	public GameObject acceptedText;
	
	/// <summary>
	/// Set only by OpponentRejected and cleared on every Show; it selects the hide duration.
	/// </summary>
	bool hasBeenRejected;
	
	public override void Show()
	{
		base.Show();
		
		waitingGroup.SetActive(true);
		rejectedText.SetActive(false);
		acceptedText.SetActive(false);
		hasBeenRejected = false;
		
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 1f, "time", 0.3f));
		
		Invoke("ShowingFinished", 0.3f);
	}
	
	public override void Hide ()
	{
		base.Hide();
		
		// A rejection gives the longer 1 s fade, keeping the rejected text readable while the pane
		// fades out.
		float t = hasBeenRejected? 1 : 0.3f;
		
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0f, "time", t));
		Invoke("HidingFinished", t);
	}
	
	public void OpponentAccepted()
	{
		waitingGroup.SetActive(false);
		acceptedText.SetActive(true);
		// Alpha is forced to 1, so a text left transparent by an earlier fade of the pane is shown
		// opaque.
		acceptedText.renderer.material.SetAlpha(1);
	}
	
	public void OpponentRejected()
	{
		waitingGroup.SetActive(false);
		rejectedText.SetActive(true);
		hasBeenRejected = true;
		rejectedText.renderer.material.SetAlpha(1);
	}
	
	void CancelConnectionAction()
	{
		
	}
}
