/*
 * Runs the stadium selection screen. Show scales in the stadium icons and frames with iTween, and
 * Hide plays the outro and calls HidingFinished after 2 s. Tapping an icon reaches StadiumPicked,
 * which shows that stadium's preview material and moves the spin to it; tapping the selected icon
 * again calls NextAction. Only the first stadiumCount entries of stadiums are animated.
 */
using UnityEngine;

public class StadiumPickPane : MMPane {

	public StadiumPickBall[] stadiums;
	private StadiumPickBall currentlySelectedStadium;
	
	public GameObject backSS;
	public GameObject nextSS;
	public GameObject stadiumLabel;
	
	public GameObject stadiumBGFrame;
	public GameObject barsSS;
	
	public GameObject whiteFrameSS;
	
	public GameObject previewPane;
	public Material[] previewMats;
	
	public GameObject poweredBy;

	private bool isMP;
	
	/// <summary>
	/// Show and Hide loop over this many entries, so stadiums needs at least four.
	/// </summary>
	private int stadiumCount = 4;
	
	public override void Init () {
		base.Init();

		// Global.PlayerNationNum is used as the index into both previewMats and stadiums, so it
		// must be in range for each. A value of -1 leaves nothing selected.
		if (Global.PlayerNationNum != -1) {
			previewPane.renderer.material = previewMats[Global.PlayerNationNum];
			currentlySelectedStadium = stadiums[Global.PlayerNationNum];
			currentlySelectedStadium.ToggleSelected(true);
		}
	}
	
	public void Show(string nextAction, string previousAction, string cancelAction, bool multi) {
		base.Show(nextAction, previousAction, cancelAction);
		
		isMP = multi;
		
		// poweredBy fades in only for multiplayer, and Hide checks the same isMP before fading it
		// out.
		if (isMP) {
			iTween.FadeTo(poweredBy, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.6f));
		}
		
		// Every preview material starts transparent, so only the current preview fades in below.
		foreach (Material m in previewMats) {
			m.SetAlpha(0);
		}
		
		iTween.ScaleTo(whiteFrameSS, iTween.Hash("scale", new Vector3(48, 48, 4), "time", 0.7f, "delay", 0.2f, "easetype", "easeOutCirc"));
		
		for (int i = 0; i < stadiumCount; i++) {
			stadiums[i].Depaint();
			// Icons pop in 0.1 s apart, so the fourth starts at 0.3 s.
			iTween.ScaleTo(stadiums[i].gameObject, iTween.Hash("scale", new Vector3(6.83549f, 6.83549f, 6.83549f), "time", 1f, "delay", 0.1f * i, "easetype", "easeOutBack"));
		}
		
		iTween.FadeTo(barsSS, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.6f));
		iTween.ScaleTo(barsSS, iTween.Hash("scale", new Vector3(45.8531f, 103.1437f, 0.03922422f), "time", 0.8f, "delay", 0.7f, "easetype", "easeOutBack"));
		iTween.ScaleTo(stadiumBGFrame, iTween.Hash("scale", new Vector3(39.37669f, 65.58862f, 0.03922422f), "time", 0.8f, "delay", 0.7f, "easetype", "easeOutBack"));

		iTween.MoveTo(stadiumLabel, iTween.Hash("position", new Vector3(17.5131f, 55.57212f, 358.0037f), "delay", 0.5f, "time", 0.8f, "easetype", "easeOutBack"));
		iTween.FadeTo(stadiumLabel, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.5f));
		
		iTween.FadeTo(backSS, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.5f));
		iTween.FadeTo(nextSS, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.5f));

		// Alpha is zeroed just before the fade, so the preview appears from invisible on every
		// Show.
		previewPane.renderer.material.SetAlpha(0);
		iTween.FadeTo(previewPane, iTween.Hash("alpha", 1, "time", 0.2f, "delay", 0.7f));
		
		Invoke("ShowingFinished", 1.3f);
	}

	public override void Hide () {
		base.Hide();
		
		if (isMP) {
			iTween.FadeTo(poweredBy, iTween.Hash("alpha", 0, "time", 0.5f, "delay", 0.3f));
		}
		
		iTween.FadeTo(backSS, iTween.Hash("alpha", 0, "time", 0.5f));
		iTween.FadeTo(nextSS, iTween.Hash("alpha", 0, "time", 0.5f));
	
		iTween.MoveTo(stadiumLabel, iTween.Hash("position", new Vector3(-63.52722f, 55.57212f, 358.0037f), "time", 0.8f, "easetype", "easeOutBack"));
		iTween.FadeTo(stadiumLabel, iTween.Hash("alpha", 0, "time", 0.5f));

		iTween.ScaleTo(stadiumBGFrame, iTween.Hash("scale", new Vector3(39.37669f, 0f, 0.03922422f), "time", 0.8f, "delay", 0.5f, "easetype", "easeOutBack"));
		iTween.FadeTo(barsSS, iTween.Hash("alpha", 0, "time", 0.3f, "delay", 0.5f));
		iTween.ScaleTo(barsSS, iTween.Hash("scale", new Vector3(45.8531f, 0f, 0.03922422f), "time", 0.8f, "delay", 0.6f, "easetype", "easeOutBack"));
		
		int count = 0;
		// Reverse order with a rising count: stadium 3 shrinks at 0.5 s and stadium 0 at 0.65 s.
		for (int i = stadiumCount - 1; i >= 0; i--) {
			iTween.ScaleTo(stadiums[i].gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.5f, "delay", 0.5f + 0.05f * count, "easetype", "easeInBack"));
			count += 1;
			stadiums[i].Depaint();
		}
		
		iTween.ScaleTo(whiteFrameSS, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.7f, "delay", 1.5f, "easetype", "easeOutCirc"));
		
		iTween.FadeTo(previewPane, iTween.Hash("alpha", 0, "time", 0.2f, "delay", 0.5f));
		
		// HidingFinished runs at 2 s, while the white frame's shrink (1.5 s delay, 0.7 s long)
		// still has 0.2 s left.
		Invoke("HidingFinished", 2f);
	}

	public void StadiumPicked (StadiumPickBall stadiumPick) {
		// previewMats is indexed by the ball's stadiumNum. The previous selection is null until
		// the first pick if Init found no nation.
		if (stadiumPick != currentlySelectedStadium) {
			previewPane.renderer.material = previewMats[stadiumPick.stadiumNum];
			previewPane.renderer.material.SetAlpha(1);
			if (currentlySelectedStadium != null) {
				currentlySelectedStadium.ToggleSelected(false);
			}
			currentlySelectedStadium = stadiumPick;
			currentlySelectedStadium.ToggleSelected(true);

		} else {
			NextAction();
		}
	}
	
	/// <summary>
	/// Invokes cancelAction on control only once the pane is ready and a cancel action was given.
	/// </summary>
	public override void CancelAction () {
		if (isReadyForAction && cancelAction != null) {
			control.Invoke(cancelAction, 0f);
		}
	}
}
