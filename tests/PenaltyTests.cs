using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// Penalty matches played through the host from the menu: training, the tutorial, championship
/// matches, and the rules they rest on (early end, extra rounds, contacts, achievements).
/// </summary>
public class PenaltyTests
{
	private const string Hud = "PenaltyUI(Clone)/Hud/", Results = "PenaltyUI(Clone)/Results/";

	/// <summary>
	/// A first run in a fresh prefs file: pick a nation, reach the main pane, then the commands.
	/// </summary>
	private static string Play(params IEnumerable<string>[] parts)
	{
		return GameRun.PlayFresh(new string[0], GameRun.ToMain.Concat(parts.SelectMany(p => p)));
	}

	private static string[] Commands(params string[] commands)
	{
		return commands;
	}

	/// <summary>
	/// Rounds as "Shot:Kept" pairs: what the player's shot touches, then what the opponent's kick
	/// touches after the player's keeper dives.
	/// </summary>
	private static IEnumerable<string> Rounds(string rounds)
	{
		foreach (string round in rounds.Split(' '))
		{
			string[] hits = round.Split(':');
			yield return "swipe 0 200 0.4";
			yield return "hit " + hits[0];
			yield return "wait 3";
			yield return "wait 1.5";
			yield return "swipe 100 150 0.3";
			yield return "hit " + hits[1];
			yield return "wait 3";
		}
	}

	private static readonly string[] GroupMatch = { "tap MainPane/Modes/Championship", "wait 6", "tap ChampGroup/Next", "wait 3" };
	private static readonly string[] BackToMenu = { "tap " + Results + "Menu", "wait 6" };

	[Fact]
	public void TrainingCountsGoalsAndIsLeftThroughTheInMatchMenu()
	{
		string output = Play(Commands("tap MainPane/Modes/Training", "wait 3", "show " + Hud + "OpponentScore"),
			Commands("swipe 0 200 0.4", "hit Goal", "wait 3", "swipe 0 200 0.4", "hit Keeper", "wait 3", "swipe 0 200 0.4", "hit Goal", "wait 3"),
			Commands("show " + Hud + "PlayerScore", "key escape", "tap PenaltyUI(Clone)/Menu/Quit", "wait 3", "scene", "prefs"));
		Assert.Contains("[GCP] Init: Training", output);
		Assert.Contains("OpponentScore\nnot found", output);
		Assert.Contains("Player's shot: Saved, score 1 - 0", output);
		Assert.Contains("Player's shot: Goal, score 2 - 0", output);
		Assert.Contains("text=\"2\"", output);
		Assert.DoesNotContain("keep", output);
		Assert.Contains("> scene\nMenu", output);
		Assert.Contains("PenaltyAchievements = 0:1:0:0:0:0:0:0:", output);
	}

	[Fact]
	public void TutorialGuidesOneShotAndOneSaveThenReturnsToTheMenu()
	{
		string output = Play(Commands("tap MainPane/Tutorial", "wait 1", "tap Windows/TutorialPrompt/Accept", "wait 3", "show Finger(Clone)", "show Fade(Clone)"),
			Commands("swipe 0 200 0.4", "show Finger(Clone)", "hit Goal", "wait 3", "show Finger(Clone)", "show " + Hud + "Turn"),
			Commands("wait 1.5", "swipe 100 150 0.3", "hit Keeper", "wait 3", "scene", "wait 4", "scene", "prefs"));
		Assert.Contains("[GCP] Init: Tutorial", output);
		Assert.Matches(@"> show Finger\(Clone\)\nactive=true[^\n]*\n> show Fade\(Clone\)\nactive=true", output);
		Assert.Contains("[GCP] The player kicks\n> show Finger(Clone)\nnot found", output);
		Assert.Contains("[GCP] Round 1: keep\n> show Finger(Clone)\nactive=true", output);
		Assert.Contains("text=\"Your turn: keep\"", output);
		Assert.Contains("Opponent's shot: Saved, score 1 - 0", output);
		Assert.Contains("[GCP] Tutorial finished\n> scene\nStadium01", output);
		Assert.Contains("[GCP] Leaving the match", output);
		Assert.Contains("> scene\nMenu\n> prefs", output);
		Assert.Contains("PenaltyAchievements = 1:0:0:0:0:0:0:0:", output);
	}

	/// <summary>
	/// The group's first fixture; 4 - 1 after the player's fourth goal ends it, as the opponent can
	/// no longer catch up. The result goes into the group table and the saved championship.
	/// </summary>
	[Fact]
	public void ChampionshipMatchAdvancesTheGroupAndIsSaved()
	{
		string output = Play(GroupMatch, Rounds("Goal:Goal Goal:Miss"), Commands("show " + Hud + "Round", "show " + Hud + "OpponentScore"),
			Rounds("Goal:Keeper Goal:Goal"), Commands("show " + Results + "PlayerScore", "show " + Results + "OpponentScore", "show " + Results + "Result"),
			BackToMenu, Commands("show ChampGroup/Row0/Played", "show ChampGroup/Row0/Wins", "show ChampGroup/Row0/Diff", "prefs"));
		Assert.Contains("[GCP] Init: Championship, Spain against Croatia", output);
		foreach (string shot in new[] { "Player's shot: Goal, score 1 - 0", "Opponent's shot: Goal, score 1 - 1", "Player's shot: Goal, score 2 - 1",
			"Opponent's shot: Missed, score 2 - 1", "Player's shot: Goal, score 3 - 1", "Opponent's shot: Saved, score 3 - 1", "Player's shot: Goal, score 4 - 1" })
			Assert.Contains(shot, output);
		Assert.Matches("Round 3: shoot\n> show [^\n]*Round\n[^\n]*text=\"Round 3\"[^\n]*\n> show [^\n]*OpponentScore\n[^\n]*text=\"1\"", output);
		Assert.DoesNotContain("Round 4: keep", output);
		Assert.Contains("[GCP] Match finished: 4 - 1, won", output);
		Assert.Matches("PlayerScore\nactive=true[^\n]*text=\"4\"[^\n]*\n> show [^\n]*OpponentScore\nactive=true[^\n]*text=\"1\"[^\n]*\n> show [^\n]*Result\n[^\n]*text=\"You won!\"", output);
		Assert.Matches("Row0/Played\n[^\n]*text=\"1\"[^\n]*\n> show ChampGroup/Row0/Wins\n[^\n]*text=\"1\"[^\n]*\n> show ChampGroup/Row0/Diff\n[^\n]*text=\"3\"", output);
		Assert.Contains("CurrentRound = 2", output);
		Assert.Contains("SavedGroupTeams = 3.1.1.0.3.1a8.1.0.1.-3.0", output);
		Assert.Contains("PenaltyAchievements = 0:0:1:0:0:0:0:0:", output);
	}

	/// <summary>
	/// Three shots the player does not score (a save, a miss, a post) against three goals: the
	/// player can no longer catch up. Pausing in a keeping turn holds the opponent's kick.
	/// </summary>
	[Fact]
	public void PostsDoNotScoreAndALostMatchEndsEarly()
	{
		string output = Play(GroupMatch, Rounds("Keeper:Goal Miss:Goal"),
			Commands("swipe 0 200 0.4", "hit Gate", "wait 3", "key escape", "wait 3", "show " + Hud + "PlayerScore", "tap PenaltyUI(Clone)/Menu/Resume", "wait 2", "hit Goal", "wait 3"),
			Commands("show " + Results + "Result"), BackToMenu, Commands("show ChampGroup/Row0/Losses", "prefs"));
		Assert.Contains("Player's shot: Post, score 0 - 2", output);
		Assert.Matches(@"> key escape\n> wait 3\n> show [^\n]*\n[^\n]*text=""0""[^\n]*\n> tap PenaltyUI\(Clone\)/Menu/Resume\n> wait 2\n\[GCP\] The opponent kicks", output);
		Assert.Contains("[GCP] Match finished: 0 - 3, lost", output);
		Assert.DoesNotContain("Round 4", output);
		Assert.Contains("text=\"You lost\"", output);
		Assert.Matches("Row0/Losses\n[^\n]*text=\"1\"", output);
		Assert.Contains("PenaltyAchievements = 0:0:0:0:1:0:0:0:", output);
	}

	/// <summary>
	/// Level after five rounds; round six stays level (a post and a miss), round seven leaves the
	/// player ahead once the opponent has kicked. The ball going in off the keeper stays a save.
	/// </summary>
	[Fact]
	public void LevelAfterFiveRoundsPlaysExtraRoundsUntilOneSideLeads()
	{
		string output = Play(GroupMatch, Rounds("Goal:Goal Goal:Goal Goal:Goal Goal:Goal Goal:Goal Gate:Miss"),
			Commands("swipe 0 200 0.4", "hit Goal", "wait 3", "wait 1.5", "hit Keeper", "hit Goal", "wait 3", "show " + Results + "Result", "prefs"));
		Assert.Contains("Opponent's shot: Goal, score 5 - 5\n", output);
		Assert.Contains("[GCP] Level after five rounds: extra rounds", output);
		Assert.Contains("Opponent's shot: Missed, score 5 - 5\n", output);
		Assert.Contains("[GCP] Round 7: keep", output);
		Assert.Contains("Opponent's shot: Saved, score 6 - 5", output);
		Assert.Contains("[GCP] Match finished: 6 - 5, won", output);
		Assert.Contains("text=\"You won!\"", output);
		Assert.Contains("PenaltyAchievements = 0:0:1:0:0:0:1:1:", output);
	}

	/// <summary>
	/// Six wins without conceding: three group matches fill the table and put the player on the
	/// ladder, then the quarter, semi and final; the won final unlocks the trophy.
	/// </summary>
	[Fact]
	public void WinningTheFinalAfterGroupAndLadderUnlocksTheTrophy()
	{
		string[] next = { "tap ChampLadder/Next", "wait 3" };
		string[] ladderFlags = Enumerable.Range(0, 15).Select(i => string.Format("show ChampLadder/Flags/Flag{0:00}", i)).ToArray();
		string output = Play(Commands("tap MainPane/Modes/Championship", "wait 6", "show ChampGroup/Row0/Team", "show ChampGroup/Row3/Team", "tap ChampGroup/Next", "wait 3"),
			Rounds("Goal:Miss Goal:Miss Goal:Miss"), BackToMenu,
			Commands("tap ChampGroup/Back", "wait 4", "tap MainPane/Modes/Championship", "wait 3", "show ChampLoad/NationName", "list", "tap ChampLoad/Prompt/Load", "wait 4"),
			Commands("tap ChampGroup/Next", "wait 3"), Rounds("Goal:Miss Goal:Miss Goal:Miss"), BackToMenu,
			Commands("tap ChampGroup/Next", "wait 3"), Rounds("Goal:Miss Goal:Miss Goal:Miss"), BackToMenu,
			Commands("show ChampGroup/Row0/Played", "show ChampGroup/Row0/Wins", "prefs", "tap ChampGroup/Next", "wait 6"), ladderFlags, Commands("show ChampLadder/Marker"),
			next, Rounds("Goal:Miss Goal:Miss Goal:Miss"), BackToMenu, ladderFlags.Skip(8).Take(4),
			next, Rounds("Goal:Miss Goal:Miss Goal:Miss"), BackToMenu,
			next, Rounds("Goal:Miss Goal:Miss Goal:Miss"), BackToMenu, Commands("show ChampWon/Texts/Title", "show ChampWon/WinnerFlag", "list", "prefs"));
		Assert.Equal(6, output.Split("[GCP] Match finished: 3 - 0, won").Length - 1);
		Assert.Contains("text=\"Spain\"", MenuTests.Shown(output, "ChampGroup/Row0/Team")[0]);
		Assert.Contains("text=\"Paraguay\"", MenuTests.Shown(output, "ChampGroup/Row3/Team")[0]);
		Assert.Contains("[GCP] Init: Championship, Spain against Croatia", output);
		Assert.Contains("text=\"Spain\"", MenuTests.Shown(output, "ChampLoad/NationName")[0]);
		Assert.Contains("ChampLoad/Prompt/Load\nChampLoad/Prompt/New", output);
		Assert.Contains("PenaltyAchievements = 0:0:1:0:0:1:0:0:", output);
		Assert.Matches("Row0/Played\n[^\n]*text=\"3\"[^\n]*\n> show ChampGroup/Row0/Wins\n[^\n]*text=\"3\"", output);
		Assert.Contains("CurrentPhase = 1", output);
		string player = ladderFlags.Take(8).Select(f => MenuTests.Shown(output, f.Substring(5))[0]).Single(f => f.Contains("texture=spain"));
		Assert.Equal(MenuTests.XY(player), MenuTests.XY(MenuTests.Shown(output, "ChampLadder/Marker")[0]));
		Assert.All(ladderFlags.Skip(8), f => Assert.Contains("renderer=off", MenuTests.Shown(output, f.Substring(5))[0]));
		Assert.Single(ladderFlags.Skip(8).Take(4), f => MenuTests.Shown(output, f.Substring(5))[1].Contains("texture=spain"));
		Assert.Contains("[GCP] Championship won", output);
		Assert.Contains("Switch request to: ChampWon", output);
		Assert.Contains("text=\"Champions!\"", MenuTests.Shown(output, "ChampWon/Texts/Title")[0]);
		Assert.Contains("texture=spain", MenuTests.Shown(output, "ChampWon/WinnerFlag")[0]);
		Assert.Contains("ChampWon/Back", output);
		Assert.Contains("UnlockedTrophy = 0", output);
		Assert.Contains("IsChampSaved = 0", output);
		Assert.Contains("PenaltyAchievements = 0:0:1:1:0:1:0:0:", output);
	}
}
