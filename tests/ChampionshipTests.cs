/*
 * Drives a championship in memory through AdvancePhase and checks that CreateAndLoad, reading back
 * what each step saved to the player prefs, rebuilds the same group, ladder and opponent, and that
 * a semi-final loss keeps the player out of the final.
 */
using UnityEngine;
using Xunit;

public class ChampionshipTests
{
	[Fact]
	public void ASavedChampionshipLoadsBackFromThePrefsInTheGroupStageAndOnTheLadderAndTheEliminatedStayOut()
	{
		PlayerPrefs.DeleteAll();
		ChampionshipInfo champ = ChampionshipInfo.CreateNew(3);
		// After one 3-0 result, the reloaded championship is in round 2.
		champ.AdvancePhase(3, 0);
		ChampionshipInfo group = ChampionshipInfo.CreateAndLoad();
		Assert.Equal(ChampionshipInfo.ChampionshipPhase.GroupStage, group.phase);
		Assert.Equal(2, group.currentRound);
		Assert.Equal(string.Join("a", (object[])champ.groupTeams), string.Join("a", (object[])group.groupTeams));
		// Same rather than Equal, so the loaded opponent must be the very object the original
		// holds.
		Assert.Same(champ.currentOpponent, group.currentOpponent);

		champ.AdvancePhase(3, 0);
		champ.AdvancePhase(3, 0);
		champ.AdvancePhase(2, 1);
		ChampionshipInfo semi = ChampionshipInfo.CreateAndLoad();
		Assert.Equal(ChampionshipInfo.ChampionshipPhase.Semi, semi.phase);
		Assert.Equal(champ.quarter, semi.quarter);
		Assert.Equal(champ.semi, semi.semi);
		Assert.Equal(champ.playerLadderPos, semi.playerLadderPos);
		Assert.Same(champ.currentOpponent, semi.currentOpponent);
		Assert.False(semi.eliminated);

		// Beaten in the semi: the final goes on without the player, and winning it crowns no one.
		champ.AdvancePhase(0, 3);
		Assert.DoesNotContain(champ.playerNation, champ.final);
		Assert.False(champ.AdvancePhase(3, 0));
		Assert.False(champ.IsPlayerChampion());
	}
}
