/// <summary>
/// Groups four constant key strings so that callers share one exact spelling.
/// </summary>
public class PrefsConstants 
{
	public const string DATA = "Data";
	public const string CHAMP_SAVED = "IsChampSaved";
	public const string LAST_PLAYED_NATION = "LastPlayedNation";
	
	public const string CHALLENGE_UNLOCKED = "ChallengeUnlocked";

}
