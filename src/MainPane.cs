/*
 * Drives the main menu: Init registers the menu objects before calling SerializeData. Show may
 * display a fullscreen ad, hides two corner buttons when ads are off and puts the player's uniform
 * on the model. It then pops in the game modes and corner buttons in a staggered order. Hide
 * scales them away in reverse order and schedules DeserializeData and HidingFinished at 2.2 s. The
 * button actions forward to control.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainPane : MMPane
{
	public GameObject model;
	
	public GameObject[] gameModes;
	public GameObject singleBar;
	public GameObject changeNation;
	public GameObject[] cornerButtons;
	
	public Renderer modelRenderer;
	
	public override void Init ()
	{
		base.Init();
		
		objectList.Add(model);
		objectList.AddRange(gameModes);
		objectList.Add(singleBar);
		objectList.Add(changeNation);
		objectList.AddRange(cornerButtons);
		
		SerializeData();
	}
	
	public override void Show()
	{
		base.Show();
		
		if(!Global.entry)
		{
			// The fullscreen ad is shown only when Global.entry is false.
			AdsHandler.DisplayWithoutRotation(KeyStore.placementNameFullscreenMenu, false);
		}
		
		if(Global.noAds)
		{
			// Corner buttons 2 and 3 are hidden under noAds, so the array needs at least four
			// entries.
			cornerButtons[2].SetActive(false);
			cornerButtons[3].SetActive(false);
		}
		
		modelRenderer.material.mainTexture = Global.nations[Global.PlayerNationNum].GetUniformTexture();
		
		iTween.FadeFrom(model, iTween.Hash("alpha", 0f, "time", 1f));
		
		for(int i=0; i<gameModes.Length; i++)
		{
			// Each game-mode button is re-initialised on every show, before its scale tween.
			gameModes[i].GetComponent<PickGameMode>().Init();
			// Stagger of 0.15 s per mode: mode 0 starts at 0.3 s, mode 1 at 0.45 s, mode 2 at 0.6
			// s.
			iTween.ScaleFrom(gameModes[i], iTween.Hash("scale", Vector3.zero, "time", 1.5f, "delay", 0.3f + i * 0.15f, "easetype", iTween.EaseType.easeOutBack));
		}
		
		for(int i=0; i<cornerButtons.Length; i++)
		{
			iTween.ScaleFrom(cornerButtons[i], iTween.Hash("scale", Vector3.zero, "time", 1.5f, "delay", 0.3f + i * 0.15f, "easetype", iTween.EaseType.easeOutBack));
		}
		
		iTween.MoveFrom(singleBar, iTween.Hash("x", 4f, "time", 1f, "easetype", iTween.EaseType.easeOutBack));
		iTween.ScaleFrom(changeNation, iTween.Hash("scale", Vector3.zero, "time", 1f, "easetype", iTween.EaseType.easeOutBack));
		
		Invoke("ShowingFinished", 1.5f);
	}
	
	public override void Hide()
	{
		base.Hide();
		
		iTween.FadeTo(model, iTween.Hash("alpha", 0f, "time", 0.3f));
		
		for(int i=gameModes.Length-1; i>=0; i--)
		{
			// Later modes leave first: with three modes, mode 2 starts at 0.45 s and mode 0 at
			// 0.75 s.
			iTween.ScaleTo(gameModes[i], iTween.Hash("scale", Vector3.zero, "time", 1f, "delay", 0.3f + (gameModes.Length-i) * 0.15f, "easetype", iTween.EaseType.easeOutBack));
		}
		
		for(int i=0; i<cornerButtons.Length; i++)
		{
			// The delay uses gameModes.Length, not cornerButtons.Length: with three modes, button
			// 0 starts at 0.75 s and button 3 at 0.3 s.
			iTween.ScaleTo(cornerButtons[i], iTween.Hash("scale", Vector3.zero, "time", 1f, "delay", 0.3f + (gameModes.Length - i) * 0.15f, "easetype", iTween.EaseType.easeOutBack));
		}
		
		iTween.MoveTo(singleBar, iTween.Hash("x", 4f, "time", 1f, "easetype", iTween.EaseType.easeInBack));
		iTween.ScaleTo(changeNation, iTween.Hash("scale", Vector3.zero, "time", 1f, "easetype", iTween.EaseType.easeInBack));

		Invoke("DeserializeData", 2.2f);
		Invoke("HidingFinished", 2.2f);
	}
	
	void SingleAction()
	{
		
	}
	
	void BackFromSingleAction()
	{
		
	}
	
	void ChampAction()
	{
		control.ChampAction();
	}
	
	void TrainingAction()
	{
		control.TrainingAction();
	}
	
	void ChallengeAction()
	{
		control.ChallengeAction();
	}
	
	public override void CancelAction()
	{
		// Cancel input is ignored until isReadyForAction is true; after that it opens the quit
		// prompt.
		if(isReadyForAction)
		{
			control.windowManager.ShowQuitPrompt();
		}
	}
}
