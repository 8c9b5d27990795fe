/*
 * Draws the knockout ladder of the current championship: quarter-final, semi-final, final and
 * winner flags, chosen by the championship phase. Init registers the pane objects before calling
 * SerializeData. Show paints the flags through FillFlags, then grows the ladder segments in timed
 * waves and pops the flags in last. Hide plays the same waves in reverse and schedules
 * DeserializeData and HidingFinished. The flags array follows a fixed layout: slots 0-7 are
 * quarter-finalists, 8-11 semi-finalists, 12-13 finalists and 14 the winner.
 */
using UnityEngine;

//This pane shows the ladder of a championship
public class ChampLadderPane : MMPane 
{
	public GameObject backLD;
	public GameObject nextLD;
	public GameObject ladderBarUp;
	public GameObject ladderFinals;
	public GameObject ladderBG;
	public GameObject ladderBarDown;
  /// <summary>
  /// Show and Hide index this array from 0 to 21, so it needs at least 22 segments.
  /// </summary>
  public GameObject[] ladders;
  public Renderer[] flags;
	
	/// <summary>
	/// Marks the player's flag; kept disabled and inactive until FillFlags enables it.
	/// </summary>
	public NationPickIndicator indicator;
	
	public override void Init()
	{
		base.Init();
		
		indicator.Init();
		// The indicator is switched off here and only enabled through the delayed Enable call in
		// FillFlags.
		indicator.enabled = false;
		indicator.gameObject.SetActive(false);
		
		objectList.Add(ladderBarDown);
		objectList.Add(ladderBG);
		objectList.Add(ladderFinals);
		objectList.AddRange(ladders);
		foreach(Renderer flag in flags)
		{
			objectList.Add(flag.gameObject);
		}
		
		SerializeData();
	}
	
	//Mother function for pane showing
	public override void Show(string nextAction, string previousAction, string cancelAction)
	{
		base.Show(nextAction, previousAction, cancelAction);
		
		// Flags are painted, and slots of rounds not yet played are disabled, before any tween
		// starts.
		FillFlags();
			
		iTween.FadeFrom(ladderFinals, iTween.Hash("alpha", 0f, "time", 0.5f, "delay", 0.5f));
		
		iTween.ScaleFrom(ladderBG, iTween.Hash("y", 0f, "time", 0.8f, "delay", 0.3f, "easetype", "easeOutBack"));
		iTween.MoveFrom(ladderBarDown, iTween.Hash("y", ladderBarUp.transform.localPosition.y, "time", 0.8f, "delay", 0.3f, "easetype", "easeOutBack"));
		// A 0.01 s fade makes the bar appear at once when its move starts at 0.3 s.
		iTween.FadeFrom(ladderBarDown, iTween.Hash("alpha", 0f, "time", 0.01f, "delay", 0.3f));
		
		// Segments grow in waves: segment 0 at 0.5 s, 1 at 0.6 s, 2-3 at 0.9 s, 4-5 at 1.1 s, 6-9
		// at 1.3 s, 10-13 at 1.5 s and 14-21 at 1.7 s.
		iTween.ScaleFrom(ladders[0], iTween.Hash("y", 0f, "time", 0.2f, "delay", 0.5f, "easetype", "linear"));
		iTween.ScaleFrom(ladders[1], iTween.Hash("y", 0f, "time", 0.2f, "delay", 0.6f, "easetype", "linear"));
		iTween.ScaleFrom(ladders[2], iTween.Hash("y", 0f, "time", 0.2f, "delay", 0.9f, "easetype", "linear"));
		iTween.ScaleFrom(ladders[3], iTween.Hash("y", 0f, "time", 0.2f, "delay", 0.9f, "easetype", "linear"));
		iTween.ScaleFrom(ladders[4], iTween.Hash("y", 0f, "time", 0.2f, "delay", 1.1f, "easetype", "linear"));
		iTween.ScaleFrom(ladders[5], iTween.Hash("y", 0f, "time", 0.2f, "delay", 1.1f, "easetype", "linear"));
		iTween.ScaleFrom(ladders[6], iTween.Hash("y", 0f, "time", 0.2f, "delay", 1.3f, "easetype", "linear"));
		iTween.ScaleFrom(ladders[7], iTween.Hash("y", 0f, "time", 0.2f, "delay", 1.3f, "easetype", "linear"));
		iTween.ScaleFrom(ladders[8], iTween.Hash("y", 0f, "time", 0.2f, "delay", 1.3f, "easetype", "linear"));
		iTween.ScaleFrom(ladders[9], iTween.Hash("y", 0f, "time", 0.2f, "delay", 1.3f, "easetype", "linear"));
		iTween.ScaleFrom(ladders[10], iTween.Hash("y", 0f, "time", 0.2f, "delay", 1.5f, "easetype", "linear"));
		iTween.ScaleFrom(ladders[11], iTween.Hash("y", 0f, "time", 0.2f, "delay", 1.5f, "easetype", "linear"));
		iTween.ScaleFrom(ladders[12], iTween.Hash("y", 0f, "time", 0.2f, "delay", 1.5f, "easetype", "linear"));
		iTween.ScaleFrom(ladders[13], iTween.Hash("y", 0f, "time", 0.2f, "delay", 1.5f, "easetype", "linear"));
		iTween.ScaleFrom(ladders[14], iTween.Hash("y", 0f, "time", 0.2f, "delay", 1.7f, "easetype", "linear"));
		iTween.ScaleFrom(ladders[15], iTween.Hash("y", 0f, "time", 0.2f, "delay", 1.7f, "easetype", "linear"));
		iTween.ScaleFrom(ladders[16], iTween.Hash("y", 0f, "time", 0.2f, "delay", 1.7f, "easetype", "linear"));
		iTween.ScaleFrom(ladders[17], iTween.Hash("y", 0f, "time", 0.2f, "delay", 1.7f, "easetype", "linear"));
		iTween.ScaleFrom(ladders[18], iTween.Hash("y", 0f, "time", 0.2f, "delay", 1.7f, "easetype", "linear"));
		iTween.ScaleFrom(ladders[19], iTween.Hash("y", 0f, "time", 0.2f, "delay", 1.7f, "easetype", "linear"));
		iTween.ScaleFrom(ladders[20], iTween.Hash("y", 0f, "time", 0.2f, "delay", 1.7f, "easetype", "linear"));
		iTween.ScaleFrom(ladders[21], iTween.Hash("y", 0f, "time", 0.2f, "delay", 1.7f, "easetype", "linear"));
		
		foreach(var flag in flags)
		{
			// Flags pop in at 1.7 s for 0.2 s, ending at 1.9 s, the moment ShowingFinished is
			// invoked.
			iTween.ScaleFrom(flag.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.2f, "delay", 1.7f, "easetype", iTween.EaseType.easeOutBack));
		}
		
		Invoke("ShowingFinished", 1.9f);
	}
	
	//Mother
	public override void Hide()
	{
		base.Hide();
		
		foreach(var flag in flags)
		{
			// Flags shrink first, with no delay, before the ladder segments.
			iTween.ScaleTo(flag.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.2f, "easetype", iTween.EaseType.easeInBack));
		}
		
		// Reverse waves: 14-21 at 0 s, 10-13 at 0.2 s, 6-9 at 0.4 s, 4-5 at 0.6 s, 2-3 at 0.8 s, 1
		// at 1.0 s and 0 at 1.2 s, which ends at 1.4 s.
		iTween.ScaleTo(ladders[21], iTween.Hash("y", 0f, "time", 0.2f, "easetype", "linear"));
		iTween.ScaleTo(ladders[20], iTween.Hash("y", 0f, "time", 0.2f, "easetype", "linear"));
		iTween.ScaleTo(ladders[19], iTween.Hash("y", 0f, "time", 0.2f, "easetype", "linear"));
		iTween.ScaleTo(ladders[18], iTween.Hash("y", 0f, "time", 0.2f, "easetype", "linear"));
		iTween.ScaleTo(ladders[17], iTween.Hash("y", 0f, "time", 0.2f, "easetype", "linear"));
		iTween.ScaleTo(ladders[16], iTween.Hash("y", 0f, "time", 0.2f, "easetype", "linear"));
		iTween.ScaleTo(ladders[15], iTween.Hash("y", 0f, "time", 0.2f, "easetype", "linear"));
		iTween.ScaleTo(ladders[14], iTween.Hash("y", 0f, "time", 0.2f, "easetype", "linear"));
		iTween.ScaleTo(ladders[13], iTween.Hash("y", 0f, "time", 0.2f, "delay", 0.2f, "easetype", "linear"));
		iTween.ScaleTo(ladders[12], iTween.Hash("y", 0f, "time", 0.2f, "delay", 0.2f, "easetype", "linear"));
		iTween.ScaleTo(ladders[11], iTween.Hash("y", 0f, "time", 0.2f, "delay", 0.2f, "easetype", "linear"));
		iTween.ScaleTo(ladders[10], iTween.Hash("y", 0f, "time", 0.2f, "delay", 0.2f, "easetype", "linear"));
		iTween.ScaleTo(ladders[9], iTween.Hash("y", 0f, "time", 0.2f, "delay", 0.4f, "easetype", "linear"));
		iTween.ScaleTo(ladders[8], iTween.Hash("y", 0f, "time", 0.2f, "delay", 0.4f, "easetype", "linear"));
		iTween.ScaleTo(ladders[7], iTween.Hash("y", 0f, "time", 0.2f, "delay", 0.4f, "easetype", "linear"));
		iTween.ScaleTo(ladders[6], iTween.Hash("y", 0f, "time", 0.2f, "delay", 0.4f, "easetype", "linear"));
		iTween.ScaleTo(ladders[5], iTween.Hash("y", 0f, "time", 0.2f, "delay", 0.6f, "easetype", "linear"));
		iTween.ScaleTo(ladders[4], iTween.Hash("y", 0f, "time", 0.2f, "delay", 0.6f, "easetype", "linear"));
		iTween.ScaleTo(ladders[3], iTween.Hash("y", 0f, "time", 0.2f, "delay", 0.8f, "easetype", "linear"));
		iTween.ScaleTo(ladders[2], iTween.Hash("y", 0f, "time", 0.2f, "delay", 0.8f, "easetype", "linear"));
		iTween.ScaleTo(ladders[1], iTween.Hash("y", 0f, "time", 0.2f, "delay", 1f, "easetype", "linear"));
		iTween.ScaleTo(ladders[0], iTween.Hash("y", 0f, "time", 0.2f, "delay", 1.2f, "easetype", "linear"));
		
		// Bar and background leave once the last segment is gone at 1.4 s; the finals fade from
		// 1.6 s ends at 2.1 s, before the calls at 2.6 s.
		iTween.FadeTo(ladderBarDown, iTween.Hash("alpha", 0f, "time", 0.01f, "delay", 1.4f));
		iTween.ScaleTo(ladderBG, iTween.Hash("y", 0f, "time", 0.4f, "delay", 1.4f, "easetype", "easeInBack"));
		iTween.FadeTo(ladderFinals, iTween.Hash("alpha", 0f, "time", 0.5f, "delay", 1.6f));
		
		Invoke("DeserializeData", 2.6f);
		Invoke("HidingFinished", 2.6f);
	}
  
  /// <summary>
  /// Reads the championship, paints the flags of every round played so far and disables the slots
  /// of later rounds. It places the indicator on the player's flag in the latest round only.
  /// </summary>
  void FillFlags()
  {
		ChampionshipInfo championship;
		// With no current championship, the result of Global.NewChampionship(0) is used for
		// painting; it is held only in this local.
		if (Global.championship == null)
		{
			championship = Global.NewChampionship(0);
		}
		else
		{
			championship = Global.championship;
		}
		
		// The next button is re-enabled on every show, because the Finished case turns it off.
		nextLD.SetActive(true);
		
		//Fill flags depending on the phase
		switch(championship.phase)
		{
		case ChampionshipInfo.ChampionshipPhase.Quarter:
			{
				Nationality[] flagsToPaint = championship.quarter;
				
				for(int i=0; i<8; i++)
				{
					PaintFlagball(i, flagsToPaint[i]);
					
					// The indicator is placed on the player's quarter-final slot and enabled 2 s
					// later, after the 1.9 s show animation ends.
					if(flagsToPaint[i] == championship.playerNation) 
					{
						indicator.SetPosition(flags[i].transform.position);
						indicator.Invoke("Enable", 2);
					}
				}
				
				for(int i=8; i<flags.Length; i++)
				{
					// Slots from 8 up are hidden, including any left enabled by an earlier show of
					// a later phase.
					flags[i].enabled = false;
				}
				
				break;
			}
		case ChampionshipInfo.ChampionshipPhase.Semi:
			{
				Nationality[] flagsToPaint = championship.quarter;
				for(int i=0; i<8; i++)
				{
					PaintFlagball(i, flagsToPaint[i]);
				}
				flagsToPaint = championship.semi;
				for(int i=8; i<12; i++)
				{
					PaintFlagball(i, flagsToPaint[i-8]);
					
					// Only the semi-final round is checked, so the indicator marks the player's
					// latest slot, not the earlier quarter-final one.
					if(flagsToPaint[i-8] == championship.playerNation) 
					{
						indicator.SetPosition(flags[i].transform.position);
						indicator.Invoke("Enable", 2);
					}
				}
				
				for(int i=12; i<flags.Length; i++)
				{
					flags[i].enabled = false;
				}
				
				break;
			}
		case ChampionshipInfo.ChampionshipPhase.Final:
			{
				Nationality[] flagsToPaint = championship.quarter;
				for(int i=0; i<8; i++)
				{
					PaintFlagball(i, flagsToPaint[i]);
				}
				flagsToPaint = championship.semi;
				for(int i=8; i<12; i++)
				{
					PaintFlagball(i, flagsToPaint[i-8]);
				}
				flagsToPaint = championship.final;
				for(int i=12; i<14; i++)
				{
					PaintFlagball(i, flagsToPaint[i-12]);
					
					if(flagsToPaint[i-12] == championship.playerNation) 
					{
						indicator.SetPosition(flags[i].transform.position);
						indicator.Invoke("Enable", 2);
					}
				}
				
				// In the final phase only slot 14, the winner slot, is disabled.
				flags[14].enabled = false;
				
				break;
			}
		case ChampionshipInfo.ChampionshipPhase.Finished:
			{
				Nationality[] flagsToPaint = championship.quarter;
				for(int i=0; i<8; i++)
				{
					PaintFlagball(i, flagsToPaint[i]);
				}
				flagsToPaint = championship.semi;
				for(int i=8; i<12; i++)
				{
					PaintFlagball(i, flagsToPaint[i-8]);
				}
				flagsToPaint = championship.final;
				for(int i=12; i<14; i++)
				{
					PaintFlagball(i, flagsToPaint[i-12]);
				}
				
				// The winner goes into slot 14 and the indicator is shown only if the player's
				// nation won.
				PaintFlagball(14, championship.champWinner);
				
				if(championship.champWinner == championship.playerNation) 
				{
					indicator.SetPosition(flags[14].transform.position);
					indicator.Invoke("Enable", 2);
				}
				
				// With the championship over there is no next step, so the next button is hidden.
				nextLD.SetActive(false);
				
				// Sets the inherited previousAction to "EraseChampAndShowMain".
				previousAction = "EraseChampAndShowMain";
			  	// Cancels any pending Invoke of NextAction on this pane.
			  	CancelInvoke("NextAction");
				
				break;
			}
		}
	}
	
	/// <summary>
	/// Paints one flag slot with the nation's texture and applies its displayRotation through
	/// SetEulerY. It re-enables the renderer, which undoes any disabling done by an earlier show.
	/// </summary>
	void PaintFlagball(int flagNum, Nationality nation)
	{
		Renderer flag = flags[flagNum];
		// Unity's Renderer.material gives each renderer its own material instance, so each slot
		// keeps its own texture.
		flag.material.mainTexture = nation.GetFlagTexture();
		flag.transform.SetEulerY(nation.displayRotation);
		flag.enabled = true;
	}
}
