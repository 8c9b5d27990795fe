/// <summary>
/// The menu panes MMControl switches between.
/// </summary>
[System.Serializable]
public class Panes
{
	public MainPane main;
	public NationPickPane nationPick;
	public ChampGroupPane champGroup;
	public ChampLadderPane champLadder;
	public ChampLoadPane champLoad;
	public ChampWonPane champWon;
	public ChampEliminatedPane champEliminated;
	public ChallengePane challengePane;
}
