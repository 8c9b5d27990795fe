/*
 * Static game-wide state: the current championship and match, the nation list, the last played
 * nation, ad and rating flags, and six challenge unlock slots saved as a semicolon string. Init
 * fills unlockedChallenge, which is null until then. Init is guarded, so repeated calls do
 * nothing.
 */
using UnityEngine;

public class Global
{
	public static ChampionshipInfo championship;
	
	public static Nationality[] nations = Nations.GetNations ();
	
	public static MatchInfo matchInfo;
	
	public static ChampionshipInfo NewChampionship (int nation)
	{
		championship = ChampionshipInfo.CreateNew (nation);
		return championship;
	}
	
	public static ChampionshipInfo LoadChampionship ()
	{
		championship = ChampionshipInfo.CreateAndLoad ();
		return championship;
	}
	
	private static int playerNationNum = 0;
	
	public static int PlayerNationNum {
		get {
			return playerNationNum;
		}
		set {
			// Writes to PlayerPrefs only when the value changes.
			if (playerNationNum != value) {
				playerNationNum = value;
				PlayerPrefs.SetInt (PrefsConstants.LAST_PLAYED_NATION, playerNationNum);
				PlayerPrefs.Save ();
			}
		}
	}
	
	public static bool initialized = false;
	
	public static readonly int challengesInMode = 10;
	
	public static void Init ()
	{
		if (!initialized) {
			noAds = PlayerPrefs.GetString( "NoAds", "false") == "true" ? true : false;
			
			Options.Init ();
			
			AppRate.Init();
			
			AdsHandler.Init();
			
			playerNationNum = PlayerPrefs.GetInt (PrefsConstants.LAST_PLAYED_NATION, 0);
			
			unlockedChallenge = GetUnlockedChallengeArray( PlayerPrefs.GetString ("unlockedChallenge", "0;0;0;0;0;0") );
			unlockedTrophy = PlayerPrefs.GetInt ("UnlockedTrophy", -1);
			
			initialized = true;
		}

	}
	
	public static int[] GetUnlockedChallengeArray(string str)
	{
		// Always returns six slots. Fewer than six tokens, or a non-numeric token, throws from the
		// indexer or from int.Parse.
		int[] arr = new int[6];
		string[] tkn = str.Split(';');
		for(int i=0; i<arr.Length; i++)	
		{
			arr[i] = int.Parse( tkn[i] );
		}
		return arr;
	}
	
	public static int[] unlockedChallenge;
	public static int unlockedTrophy = 0;
	
	public static bool noAds = true;
	
	public static void SetUnlockedChallenges()
	{
		string str = string.Empty;
		
		for(int i=0; i<unlockedChallenge.Length; i++)
		{
			// Leaves a trailing semicolon, as in "0;0;0;0;0;0;". The parser reads only the first
			// six tokens, so the empty seventh is ignored.
			str += unlockedChallenge[i].ToString() + ";";
		}
		
		PlayerPrefs.SetString("unlockedChallenge", str);
	}
	
	public static void Save()
	{
		SetUnlockedChallenges();
		PlayerPrefs.Save();
	}
	
	public delegate void UnlockChallenge();
	public static event UnlockChallenge UnlockChallengeEvent1;
	public static event UnlockChallenge UnlockChallengeEvent2;
	
	public static void UnlockedChallenge(int number)
	{
		if(number == 1)
		{
			// Slots 1 and 2 go from -1 to 0 only when a handler is subscribed. With no subscriber
			// they stay -1, and a later call can try again.
			if(unlockedChallenge[1] == -1 && unlockedChallenge[2] == -1)
			{
				if(UnlockChallengeEvent1 != null)
				{
					UnlockChallengeEvent1();
					unlockedChallenge[1] = 0;
					unlockedChallenge[2] = 0;
				}
			}
		}
		else if(number == 2)
		{
			if(unlockedChallenge[4] == -1 && unlockedChallenge[5] == -1)
			{
				if(UnlockChallengeEvent2 != null)
				{
					UnlockChallengeEvent2();
					unlockedChallenge[4] = 0;
					unlockedChallenge[5] = 0;
				}
			}
		}
		
		// Sets the key without calling PlayerPrefs.Save; Save does both.
		SetUnlockedChallenges();
	}
	
	public static bool entry = true;
	
	public static bool adCatche = true;
	
	public static bool adCatched = false;
	
	public static bool appraterRemindMeLater = false;
}
