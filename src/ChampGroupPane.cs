/*
 * Fills a four-slot group table from the current championship's group teams and animates it in and
 * out. Init registers the pane objects in objectList before calling SerializeData. Show fills the
 * team bars, then runs the entry tweens and schedules ShowingFinished. Hide runs the exit tweens
 * and schedules DeserializeData and HidingFinished together at 2 seconds, when the longest exit
 * tween ends.
 */
using UnityEngine;

//This pane shows the Group-stage teams of a championship
public class ChampGroupPane : MMPane 
{
	public GameObject backGP;
	public GameObject nextGP;
	public GameObject groupBarUp;
	public GameObject groupBG;
	public GameObject groupBarDown;
	public GameObject groupLabels;
	public ChampGroup[] groupBars;
	public GameObject title;
	
	public override void Init () 
	{
		base.Init();
		
		//Add pane objects
		objectList.Add(groupBarDown);
		objectList.Add(groupBarUp);
		objectList.Add(groupBG);
		objectList.Add(groupLabels);
		foreach(ChampGroup group in groupBars)
		{
			objectList.Add(group.gameObject);
		}
		objectList.Add(title);
		
		SerializeData();
	}
	
	//Mother function for pane showing
	public override void Show(string nextAction, string previousAction, string cancelAction)
	{
		base.Show(nextAction, previousAction, cancelAction);
		// Teams are filled before the fades start, so each bar fades in already showing its team.
		FillTeams();
			
		iTween.MoveFrom(groupBarDown, iTween.Hash("y", groupBarUp.transform.localPosition.y, "time", 1f, "easetype", iTween.EaseType.easeOutBack));
		iTween.ScaleFrom(groupBG, iTween.Hash("y", 0f, "time", 1f, "easetype", iTween.EaseType.easeOutBack));
		iTween.FadeFrom(title, iTween.Hash("alpha", 0f, "time", 1f));
		for(int i=0; i<groupBars.Length; i++)
		{
			// Bars fade in one after another, 0.1 s apart: bar 0 starts at 0.5 s and bar 3 at 0.8
			// s, ending at 1.8 s, before ShowingFinished at 2 s.
			iTween.FadeFrom(groupBars[i].gameObject, iTween.Hash("alpha", 0f, "time", 1f, "delay", 0.5f + i * 0.1f));
		}
		
		Invoke("ShowingFinished", 2);
	}
	
	//Mother
	public override void Hide()
	{
		base.Hide();
		
		iTween.MoveTo(groupBarDown, iTween.Hash("y", groupBarUp.transform.localPosition.y, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.easeInBack));
		iTween.ScaleTo(groupBG, iTween.Hash("y", 0f, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.easeInBack));
		iTween.FadeTo(title, iTween.Hash("alpha", 0f, "time", 1f, "delay", 1f));
		for(int i=0; i<groupBars.Length; i++)
		{
			// Bars fade out in 0.5 s each, 0.1 s apart, so they are gone before the background
			// shrinks at 1 s.
			iTween.FadeTo(groupBars[i].gameObject, iTween.Hash("alpha", 0f, "time", 0.5f, "delay", i * 0.1f));
		}
		
		Invoke("DeserializeData", 2);
		Invoke("HidingFinished", 2);
	}
	
	void FillTeams()
	{
		ChampGroupTeam[] teams = Global.championship.groupTeams;
		// The bound is fixed at 4, so groupBars and Global.championship.groupTeams must each hold
		// at least four entries.
		for(int i=0; i<4; i++)
		{
			groupBars[i].FillInfo(teams[i]);
		}
	}
}
