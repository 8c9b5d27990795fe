using UnityEngine;

//This pane is the one shown in the opening of the championships
//
//It allows the user to load a championship or start a new one
public class ChampLoadPane : MMPane 
{
	//Championship preview
	public Renderer nationFlagRenderer;
	public TextMesh nationName;
	
	//Prompts
	public GameObject prompt;
	public GameObject backButton;
	
	//Mother function for pane serialization
	public override void Init()
	{
		base.Init();
		
		// Only the prompt's children are serialized, so the restore covers just the prompt
		// contents.
		foreach(Transform child in prompt.transform)
		{
			objectList.Add(child.gameObject);
		}
		
		SerializeData();
	}
	
	//Mother function for pane showing
	public override void Show(string nextAction, string previousAction, string cancelAction)
	{
		base.Show(nextAction, previousAction, cancelAction);
		
		// The preview is filled only when a championship exists; otherwise the flag and name keep
		// whatever they showed before.
		if(Global.championship != null)
		{
			Nationality preview = Global.championship.playerNation;
			
			nationFlagRenderer.material.mainTexture = preview.GetFlagTexture();
			nationFlagRenderer.transform.SetEulerY(preview.displayRotation);
			nationName.text = preview.name;
		}
		
		iTween.FadeFrom(prompt, 0, 0.5f);
		
		// The 0.55 s wait leaves a little margin after the 0.5 s fade.
		Invoke("ShowingFinished", 0.55f);
	}
	
	//Mother
	public override void Hide()
	{
		base.Hide();
		
		iTween.FadeTo(prompt, 0, 0.5f);
		
		Invoke("DeserializeData", 0.55f);
		Invoke("HidingFinished", 0.55f);
	}
	
	//Action prompted from button
	public void LoadAction()
	{
		control.LoadChampionship();
	}
	
	//Action prompted from button
	public void NewAction()
	{
		control.StartNewChampionship();
	}
}
