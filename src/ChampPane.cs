/*
 * Shows the championship cup screen: Init initialises each cup once, and Show refreshes each cup's
 * lock state, restarts the trophy swipe, turns on the pane camera and fades in the back and next
 * buttons. Hide fades the buttons out, turns the camera off at once and reports HidingFinished
 * after 0.5 s.
 */
using UnityEngine;

//Pane fo the championships
//
//Shows a ladder button and a cup
public class ChampPane : MMPane 
{
	//Pane objects
	public GameObject back;
	public GameObject next;
	public TrophySwipe trophySwipe;
	public Camera cam;
	public Cup[] cups;
	
	//serialize function
	public override void Init () 
	{
		base.Init();
		
		for(int i=0; i<cups.Length; i++)
		{
			cups[i].Init();
		}
	}
	
	//Mother function
	public override void Show(string nextAction, string previousAction, string cancelAction)
	{
		base.Show(nextAction, previousAction, cancelAction);
		
		for(int i=0; i<cups.Length; i++)
		{
			// Lock state is refreshed on every show, not only in Init, so it reflects progress
			// made since the last visit.
			cups[i].SetLock();
		}
		
		trophySwipe.Init();
		cam.gameObject.SetActive(true);
		iTween.FadeTo(back, 1, 0.3f);
		iTween.FadeTo(next, 1, 0.3f);
		
		Invoke("ShowingFinished", 0.5f);
	}
	
	//Mother
	public override void Hide()
	{
		base.Hide();
		
		iTween.FadeTo(back, 0, 0.3f);
		iTween.FadeTo(next, 0, 0.3f);
		cam.gameObject.SetActive(false);
		
		Invoke("HidingFinished", 0.5f);
	}
}
