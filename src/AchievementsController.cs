/*
 * Owns the three static achievement tables, their persistence in PlayerPrefs and the menu screen
 * that lists them. ShowAchievements reloads the saved flags and shows the category icons.
 * ShowAchievementsGroup then builds one card per achievement under bars, and HideAchievements
 * shrinks the cards and hides the screen. The static UnlockAchievement overloads can run from any
 * scene: the name lookup finds the entry, and the other overload spawns a notification card and
 * saves all three tables.
 */
using UnityEngine;

public class AchievementsController : MonoBehaviour
{
	/// <summary>
	/// Shared lock read and written by AchievementPrefab so that only one notification card shows
	/// at a time.
	/// </summary>
	public static bool isUnlocking;
	
	public GameObject achievementPrefab;
	
	public Material penaltyIcon;
	public Material challengeIcon;
	public Material otherIcon;
	
	public GameObject menuModel;
	public Transform bars;
	/// <summary>
	/// Index 0 is the unlocked card background and index 1 the locked one.
	/// </summary>
	public Material[] backgrounds;
	
	public GameObject[] icons;
	/// <summary>
	/// Index 0 is shown on the category overview and index 1 inside a group.
	/// </summary>
	public GameObject[] backButtons;
	
	/// <summary>
	/// Array order is the save format: each position maps to one token in the saved string.
	/// Reordering or inserting entries therefore shifts saved unlock flags onto other achievements.
	/// </summary>
	public static Achievement[] penalty = new Achievement[]
	{
		new Achievement(TypeOfAchievement.Penalty, "Freshman", "Finish tutorial", 10),
		new Achievement(TypeOfAchievement.Penalty, "Work it out", "Play a training", 10),
		
		new Achievement(TypeOfAchievement.Penalty, "Did I win?", "Win a single player penalty game", 10),
		new Achievement(TypeOfAchievement.Penalty, "I'm number one!", "Win championship", 10),
		new Achievement(TypeOfAchievement.Penalty, "It's judge's fault!", "Loose a single player penalty game", 10),
		new Achievement(TypeOfAchievement.Penalty, "Piece of cake", "Win a game without loosing any goal", 10),
		new Achievement(TypeOfAchievement.Penalty, "Tie breaker!", "Play extra rounds in tie", 10),
		new Achievement(TypeOfAchievement.Penalty, "Hope smasher", "Win a tie", 10)
	};
	
	public static Achievement[] challenge = new Achievement[]
	{
		new Achievement(TypeOfAchievement.Challenge, "That was easy", "Win single player challenge", 10),
		new Achievement(TypeOfAchievement.Challenge, "So many shields", "Loose single player challenge", 10),
		
		new Achievement(TypeOfAchievement.Challenge, "Balls of fury", "Complete limited balls mode", 10),
		new Achievement(TypeOfAchievement.Challenge, "Hurry up!", "Complete limited time mode", 10),
		new Achievement(TypeOfAchievement.Challenge, "Great success!", "Complete limited balls and time mode", 10),
		
		new Achievement(TypeOfAchievement.Challenge, "This is only warmup", "Earn 1000 points in limited time mode", 10),
		new Achievement(TypeOfAchievement.Challenge, "I can do it better", "Earn 2000 points in limited time mode", 10),
		new Achievement(TypeOfAchievement.Challenge, "Impressive skill", "Earn 5000 points in limited time mode", 10),
		new Achievement(TypeOfAchievement.Challenge, "Master level", "Earn 10000 points in limited time mode", 10),
	};
	
	public static Achievement[] other = new Achievement[] 
	{
		new Achievement(TypeOfAchievement.Other, "Suit up!", "Unlock new uniform", 0),
		new Achievement(TypeOfAchievement.Other, "New is better", "Unlock new stadium", 0),
		new Achievement(TypeOfAchievement.Other, "I can win!", "Play multiplayer penalty game", 0),
		new Achievement(TypeOfAchievement.Other, "Try to catch me!", "Play multiplayer time attack game", 0)
	};
	
	/// <summary>
	/// Holds the cards spawned for the group now shown; their count drives AchievementRoller's
	/// scroll limit.
	/// </summary>
	private System.Collections.Generic.List<GameObject> list = new System.Collections.Generic.List<GameObject>();
	public int ListCount
	{
		get
		{
			if(list != null)
			{
				return list.Count;
			}
			else
			{
				return 0;
			}
		}
	}
	
	public void ShowAchievements()
	{
		LoadAchievements();
		backButtons[0].SetActive(true);
		backButtons[1].SetActive(false);
		foreach(GameObject go in icons) go.SetActive(true);
		
		iTween.FadeTo(menuModel, iTween.Hash("alpha", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateAdd(menuModel, iTween.Hash("amount", new Vector3(0.0f, 360.0f, 0.0f), "time", 10f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		
		gameObject.SetActive(true);
		
		// Destroys the cards of any group shown before, so reopening the screen starts from the
		// icon view.
		if(list.Count > 0)
		{
			foreach(GameObject go in list) Destroy(go);
		}
		
		list.Clear();
		bars.gameObject.SetActive(false);
	}
	
	public void ShowAchievementsGroup(Achievement[] array, Material mat)
	{
		backButtons[0].SetActive(false);
		backButtons[1].SetActive(true);
		bars.gameObject.SetActive(true);
		// Resets the scroll position to the top each time a group opens.
		bars.localPosition = new Vector3(-0.1f, 0, 0);
		foreach(GameObject go in icons) go.SetActive(false);
		
		foreach(Achievement ac in array)
		{
			GameObject go = Instantiate(achievementPrefab) as GameObject;
			AchievementPrefab script = go.GetComponent<AchievementPrefab>();
			
			script.closeButton.SetActive(false);
			
			script.achievementName.text = ac.AchievementName;
			script.description.text = ac.Description;
			script.icon.material = mat;
			script.isUnlocked = ac.IsUnlocked;
			if(ac.IsUnlocked)
			{
				script.background.material = backgrounds[0];
			}
			else
			{
				script.background.material = backgrounds[1];
				// Locked entries fade to half alpha with zero duration.
				iTween.FadeTo(go, 0.5f, 0);
			}
			
			go.transform.parent = bars;
			// Stacks cards downward a third of a unit apart. Count is read before Add, so the
			// first card sits at y 0 and the fourth at y -1.
			go.transform.localPosition = new Vector3(0, -list.Count/3.0f, 0);
			list.Add(go);
			// Starts at zero scale so that the ScaleTo below grows it in.
			go.transform.localScale = Vector3.zero;
		
			foreach(Transform tr in go.transform)
			{
				tr.localPosition = new Vector3(tr.localPosition.x, tr.localPosition.y, -0.1f);
			}
			
			iTween.ScaleTo(go, iTween.Hash("scale", new Vector3(2, 0.4f, 1), "time", 0.5f, "easetype", iTween.EaseType.linear));
		}
	}
	
	
	public void HideAchievements()
	{
		foreach(GameObject go in icons) go.SetActive(true);
		
		iTween.FadeTo(menuModel, iTween.Hash("alpha", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));
		// Snaps the menu model to 180 degrees of yaw.
		menuModel.transform.localEulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
		
		if(list != null)
		{
			foreach(GameObject go in list)
			{
				// Cards are only shrunk here; the next ShowAchievements destroys them.
				iTween.ScaleTo(go, iTween.Hash("scale", Vector3.zero, "time", 0.1f, "easetype", iTween.EaseType.linear));
			}
		}
		
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Writes each table as one flag per entry, each followed by a colon. For example,
	/// "1:0:0:1:0:0:0:0:" means penalty entries one and four are unlocked. The keys are set but
	/// PlayerPrefs.Save is not called.
	/// </summary>
	public static void SaveAchievements()
	{
		string sel_achievements = string.Empty;
		
		foreach(Achievement a in penalty)
		{
			if(a.IsUnlocked)
			{
				sel_achievements += "1:";
			}
			else
			{
				sel_achievements += "0:";
			}
		}
		PlayerPrefs.SetString("PenaltyAchievements", sel_achievements);
		
		sel_achievements = string.Empty;
		
		foreach(Achievement a in challenge)
		{
			if(a.IsUnlocked)
			{
				sel_achievements += "1:";
			}
			else
			{
				sel_achievements += "0:";
			}
		}
		PlayerPrefs.SetString("ChallengeAchievements", sel_achievements);
		
		sel_achievements = string.Empty;

		foreach(Achievement a in other)
		{
			if(a.IsUnlocked)
			{
				sel_achievements += "1:";
			}
			else
			{
				sel_achievements += "0:";
			}
		}
		PlayerPrefs.SetString("OtherAchievements", sel_achievements);
	}
	
	/// <summary>
	/// Restores the unlocked flags from the colon strings, and a missing key (default "-1") leaves
	/// its table untouched. The trailing colon yields an extra empty token, which is never read
	/// because the loop stops at the table length. If a saved string has fewer tokens than the
	/// table, the remaining entries keep their current state.
	/// </summary>
	public static void LoadAchievements()
	{
		string sel_achievements = PlayerPrefs.GetString("PenaltyAchievements", "-1");
		if(sel_achievements != "-1")
		{
			string[] tokens = sel_achievements.Split(':');
			
			for(int i=0; i<penalty.Length; i++)
			{
				if(i >= tokens.Length)
				{
					break;
				}
				// Any token other than "1", including an empty one, counts as locked.
				if(tokens[i] == "1")
				{
					penalty[i].IsUnlocked = true;
				}
				else
				{
					penalty[i].IsUnlocked = false;
				}
			}
		}
		
		sel_achievements = PlayerPrefs.GetString("ChallengeAchievements", "-1");
		if(sel_achievements != "-1")
		{
			string[] tokens = sel_achievements.Split(':');
			
			for(int i=0; i<challenge.Length; i++)
			{
				if(i >= tokens.Length)
				{
					break;
				}
				if(tokens[i] == "1")
				{
					challenge[i].IsUnlocked = true;
				}
				else
				{
					challenge[i].IsUnlocked = false;
				}
			}
		}
		
		sel_achievements = PlayerPrefs.GetString("OtherAchievements", "-1");
		if(sel_achievements != "-1")
		{
			string[] tokens = sel_achievements.Split(':');
			
			for(int i=0; i<other.Length; i++)
			{
				if(i >= tokens.Length)
				{
					return;
				}
				if(tokens[i] == "1")
				{
					other[i].IsUnlocked = true;
				}
				else
				{
					other[i].IsUnlocked = false;
				}
			}
		}
	}
	
	public static void UnlockAchievement(Achievement achievement)
	{
		// The method is static, so it cannot use the achievementPrefab field; it loads the card
		// from Resources at Prefabs/Achievement instead.
		GameObject achievePref = Resources.Load("Prefabs/Achievement") as GameObject;
		GameObject achieve = Instantiate(achievePref) as GameObject;
		achieve.transform.parent = null;
		// Zero scale hides the card until ShowNotification scales it in.
		achieve.transform.localScale = Vector3.zero;
	
		AchievementPrefab script = achieve.GetComponent<AchievementPrefab>();
		
		script.closeButton.SetActive(true);
		
		script.achievementName.text = achievement.AchievementName;
		script.description.text = achievement.Description;
		
		// Marks the shared table entry unlocked before saving, so SaveAchievements records it.
		script.isUnlocked = achievement.IsUnlocked = true;
		
		script.StartInScene();
		
		SaveAchievements();
	}
	
	/// <summary>
	/// Returns true only when the named achievement was already unlocked. It returns false both
	/// after unlocking the achievement now and when no entry in the chosen table has that name.
	/// Names are compared exactly, so a misspelt name does nothing.
	/// </summary>
	public static bool UnlockAchievement(TypeOfAchievement type, string achievementName)
	{
		if(type == TypeOfAchievement.Penalty)
		{
			foreach(Achievement a in penalty)
			{
				if(a.AchievementName == achievementName)
				{
					if(!a.IsUnlocked)
					{
						UnlockAchievement(a);
						return false;
					}
					else
					{
						return true;
					}
				}
			}
		}
		else if(type == TypeOfAchievement.Challenge)
		{
			foreach(Achievement a in challenge)
			{
				if(a.AchievementName == achievementName)
				{
					if(!a.IsUnlocked)
					{
						UnlockAchievement(a);
						return false;
					}
					else
					{
						return true;
					}
				}
			}	
		}
		else if(type == TypeOfAchievement.Other)
		{
			foreach(Achievement a in other)
			{
				if(a.AchievementName == achievementName)
				{
					if(!a.IsUnlocked)
					{
						UnlockAchievement(a);
						return false;
					}
					else
					{
						return true;
					}
				}
			}
		}
		return false;
	}
}
