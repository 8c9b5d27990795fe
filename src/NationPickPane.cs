/*
 * Drives the nation selection screen. Init registers every animated object in the base pane's
 * objectList and then calls SerializeData. Show resets the NationPickPages pages and plays a
 * staggered iTween intro, and Hide runs the reverse outro and schedules DeserializeData. Page
 * changes stay locked from Show until the next button's slide-in completes and calls
 * UnlockPageChange. A pick is stored in Global.PlayerNationNum, which DisplayNation reads to show
 * the nation's name and uniform texture on the model; picking the nation already stored calls
 * NextAction instead.
 */
using UnityEngine;

public class NationPickPane : MMPane {

	/// <summary>
	/// Taken from nationPages in Init. Show and Hide animate each entry, so Init must run before
	/// either of them.
	/// </summary>
	private NationPicker[] nationPicks;

	public bool isMP;

	public GameObject whiteFrame;
	public GameObject barUp;
	public GameObject wholeFrameBG;
	public GameObject barDown;
	
	public GameObject nextButton;
	
	public GameObject chooseCountryLabel;
	
	public Material readyMat;
	public Material notReadyMat;
	
	public GameObject pageIndicators;
	
	public GameObject poweredBy;
	
	public GameObject model;
	public Renderer uniformRenderer;
	/// <summary>
	/// Per-renderer material instance fetched once in Init. DisplayNation swaps its main texture to
	/// show the uniform.
	/// </summary>
	private Material modelMat;
	
	public NationPickPages nationPages;
	public GameObject pickingPagesArrowGroup;
	public TextMesh nationName;

	public override void Init () {
		base.Init();

		nationPicks = nationPages.nationPicks;
		modelMat = uniformRenderer.material;

		objectList.Add(whiteFrame);
		objectList.Add(pageIndicators);
		objectList.Add(pickingPagesArrowGroup);
		
		for (int i = 0; i < nationPicks.Length; i++) {
			objectList.Add(nationPicks[i].gameObject);
		}
		
		objectList.Add(barUp);
		objectList.Add(wholeFrameBG);
		objectList.Add(barDown);
		objectList.Add(nationName.gameObject);
		objectList.Add(model);
		objectList.Add(chooseCountryLabel);
		objectList.Add(nextButton);
		
		SerializeData();
	}

	public void Show (string nextAction, string previousAction, string cancelAction, bool multi) {

		base.Show(nextAction, previousAction, cancelAction);
		
		// Locks page changes before repainting. The lock lasts until UnlockPageChange runs when
		// the next button's intro tween ends, about 2.8 s later (2 s delay plus 0.8 s time).
		nationPages.ResetCurrentPage();
		nationPages.TogglePaneChange(true);
		RefreshNationDisplay();
		nationPages.RefreshCurrentPage();
		// The page load's own finish would unlock at 0.15 s; the lock is UnlockPageChange's to clear.
		nationPages.CancelInvoke("LoadedPage");
		nationPages.SetPlayerNation(Global.PlayerNationNum);
		// Cleared after RefreshNationDisplay may have set it, so the label starts empty even when
		// a nation is already chosen.
		nationName.text = string.Empty;
		nationPages.PaintForCurrentPage();
		
		isMP = multi;
		
		// Intro timeline: the frame grows from 0.2 s, the picks pop in 0.05 s apart, bars and
		// labels fade in around 1.2 s, and the next button arrives last at 2 s.
		iTween.ScaleFrom(whiteFrame, iTween.Hash("scale", Vector3.zero, "time", 1f, "delay", 0.2f, "easetype", "easeOutCirc"));
		
		iTween.FadeFrom(pageIndicators, iTween.Hash("alpha", 0f, "time", 0.3f, "delay", 1.2f));
		iTween.FadeFrom(pickingPagesArrowGroup, iTween.Hash("alpha", 0f, "time", 0.3f, "delay", 1.2f));
		
		for (int i = 0; i < nationPicks.Length; i++) {
			// Delay grows by 0.05 s per index, so pick 4 starts at 0.2 s.
			iTween.ScaleFrom(nationPicks[i].gameObject, iTween.Hash("scale", Vector3.zero, "time", 1f, "delay", 0.05f * i, "easetype", "easeOutBack"));
		}
		
		iTween.MoveFrom(barUp, iTween.Hash("x", -1f, "time", 0.6f, "delay", 0.2f));
		iTween.FadeFrom(barUp, iTween.Hash("alpha", 0f, "time", 0.5f, "delay", 0.7f));
		
		iTween.ScaleFrom(wholeFrameBG, iTween.Hash("y", 0f, "time", 0.8f, "delay", 1.2f, "easetype", "easeOutBack"));
		
		iTween.FadeFrom(barDown, iTween.Hash("alpha", 0f, "time", 0.5f, "delay", 1.2f));
		iTween.MoveFrom(barDown, iTween.Hash("y", 1f, "time", 0.8f, "delay", 1.2f, "easetype", "easeOutBack"));
		
		iTween.FadeFrom(nationName.gameObject, iTween.Hash("alpha", 0f, "time", 0.5f, "delay", 1.2f));
		
		iTween.FadeFrom(model, iTween.Hash("alpha", 0f, "time", 0.5f, "delay", 1.2f));
		iTween.FadeFrom(chooseCountryLabel, iTween.Hash("alpha", 0f, "time", 0.5f, "delay", 1.2f));
		
		iTween.MoveFrom(nextButton, iTween.Hash("x", nextButton.transform.localPosition.x + 2f, "time", 0.8f, "delay", 2f, "easetype", "easeOutBack", "islocal", true, "oncompletetarget", gameObject, "oncomplete", "UnlockPageChange"));

		// ShowingFinished fires at 1.8 s, before the next button's tween ends at 2.8 s.
		Invoke("ShowingFinished", 1.8f);
	}

	/// <summary>
	/// Callback target of the next button's intro tween in Show. It releases the page-change lock
	/// taken there.
	/// </summary>
	void UnlockPageChange () {
		nationPages.TogglePaneChange(false);
	}

	public override void Hide () {
		base.Hide();

		nationPages.Reset();
		
		iTween.FadeTo(chooseCountryLabel, iTween.Hash("alpha", 0f, "time", 0.5f));
		iTween.FadeTo(model, iTween.Hash("alpha", 0f, "time", 0.5f));
		iTween.FadeTo(nationName.gameObject, iTween.Hash("alpha", 0f, "time", 0.5f));
		
		iTween.FadeTo(barDown, iTween.Hash("alpha", 0f, "time", 0.5f));
		iTween.MoveTo(barDown, iTween.Hash("y", 2f, "time", 0.8f, "easetype", iTween.EaseType.easeInBack));
		iTween.ScaleTo(wholeFrameBG, iTween.Hash("y", 0f, "time", 0.8f, "easetype", iTween.EaseType.easeInBack));
		iTween.MoveTo(nextButton, iTween.Hash("x", nextButton.transform.localPosition.x + 2f, "time", 0.8f, "easetype", "easeInBack", "islocal", true));

		iTween.MoveTo(barUp, iTween.Hash("x", -1f, "time", 0.6f, "delay", 1f));
		iTween.FadeTo(barUp, iTween.Hash("alpha", 0f, "time", 0.5f, "delay", 0.5f));
		
		// count runs opposite to i, so the last pick shrinks first. With n picks, pick n-1 starts
		// at 0.3 s and pick 0 at 0.3 + 0.05(n-1) s.
		int count = 0;
		
		for (int i = nationPicks.Length - 1; i >= 0; i--) {
			iTween.ScaleTo(nationPicks[i].gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "delay", 0.3f + 0.05f * count++, "easetype", "easeInBack"));
		}
		
		iTween.FadeTo(pageIndicators, iTween.Hash("alpha", 0f, "time", 0.3f, "delay", 1f));
		iTween.FadeTo(pickingPagesArrowGroup, iTween.Hash("alpha", 0f, "time", 0.3f, "delay", 1f));
		
		iTween.ScaleTo(whiteFrame, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "delay", 1.3f, "easetype", "easeOutCirc"));

		// Both run at 1.9 s, after the white frame's shrink (1.3 s delay plus 0.5 s) has ended at
		// 1.8 s.
		Invoke("DeserializeData", 1.9f);
		Invoke("HidingFinished", 1.9f);
	}

	/// <summary>
	/// Any nation other than the stored one becomes the player's choice and is marked on the pages
	/// and displayed.
	/// </summary>
	public void NationPicked (int nationNum) {
		if (nationNum == Global.PlayerNationNum) {
			NextAction();
		
		} else {
			Global.PlayerNationNum = nationNum;
			nationPages.SetPlayerNation(nationNum);
			DisplayNation(nationNum);
			Global.PlayerNationNum = nationNum;
		}
	}
	
	public void DisplayNation (int nationNum) {
		// nationNum indexes Global.nations directly, so it must be a valid index.
		// RefreshNationDisplay filters out -1 before calling here.
		Nationality nat = Global.nations[nationNum];
		
		nationName.text = nat.name;
		
		modelMat.mainTexture = nat.GetUniformTexture();
	}
	
	public void RefreshNationDisplay () {
		// -1 means no nation is chosen yet, and the display is left as it is.
		if (Global.PlayerNationNum != -1) {
			DisplayNation(Global.PlayerNationNum);
		}
	}

	/// <summary>
	/// Sets the player nation without NationPicked's NextAction shortcut, so passing the current
	/// number just redisplays it.
	/// </summary>
	public void NationPickedByNum (int nationNum) {
		nationPages.SetPlayerNation(nationNum);
		DisplayNation(nationNum);
		Global.PlayerNationNum = nationNum;
	}
	
	/// <summary>
	/// Marks the opponent's choice on the pages only. Global.PlayerNationNum and the model display
	/// are untouched.
	/// </summary>
	public void OpponentNationPicked (int nationNum) {
		nationPages.SetOpponentNation(nationNum);
	}
	
	/// <summary>
	/// Redraws the current nation, so the model shows whatever texture GetUniformTexture now
	/// returns.
	/// </summary>
	public void UniformVariantSwitched () {
		RefreshNationDisplay();
	}

	public void PageUp () {
		nationPages.PageUp();
	}

	public void PageDown () {
		nationPages.PageDown();
	}
	
	void OnApplicationPause(bool paused) {
		Debug.Log ("[GC] Pausing");
	}
	
	/// <summary>
	/// Invokes cancelAction on control only when the pane is ready and a cancel action was given.
	/// </summary>
	public override void CancelAction () {
		if (isReadyForAction && cancelAction != null) {
			control.Invoke(cancelAction, 0f);
		}
	}
}
