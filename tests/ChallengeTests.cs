using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// Challenge matches played through the host from the menu: the six modes, the in-match menu, and
/// the rules they rest on (trophies, unlocking, thresholds, obstacles, moving on).
/// </summary>
public class ChallengeTests
{
	private const string UI = "ChallengeUI(Clone)/", Results = "ChallengeUI(Clone)/Results/";

	/// <summary>
	/// Starts a challenge tile of a mode pad from a fresh prefs file, up to the start popup. Without
	/// unlocked values it is a first run (the nation pick); with them the profile has those
	/// unlockedChallenge values and extra "type key value" prefs lines.
	/// </summary>
	private static string Match(string mode, int tile, string unlocked, IEnumerable<string> commands, params string[] prefLines)
	{
		List<string> start = new List<string>();
		string[] lines = new string[0];
		if (unlocked == null)
		{
			start.AddRange(GameRun.ToMain);
		}
		else
		{
			lines = new[] { "int\tRunCounter\t1", "int\tLastPlayedNation\t3", "string\tunlockedChallenge\t" + unlocked }
				.Concat(prefLines.Select(l => l.Replace(' ', '\t'))).ToArray();
			start.Add("wait 3");
		}
		start.AddRange(new[] { "tap MainPane/Modes/" + mode, "wait 5" });
		start.AddRange(Enumerable.Repeat("tap Challenges/Tiles/Tile" + tile, tile == 0 ? 1 : 2));
		start.Add("wait 3");
		return GameRun.PlayFresh(lines, start.Concat(commands));
	}

	private static IEnumerable<string> Run(params object[] parts)
	{
		return parts.SelectMany(p => p as IEnumerable<string> ?? new[] { (string)p });
	}

	/// <summary>
	/// A kick whose ball touches the target and then the goal (which brings the ball back).
	/// </summary>
	private static string[] Shot(string target)
	{
		return new[] { "swipe 0 200 0.4", "hit Level/" + target, "hit Goal" };
	}

	/// <summary>
	/// Kicks into the time mode's two shields in turn, about 1.6 s apart.
	/// </summary>
	private static IEnumerable<string> Alternate(int count, int first)
	{
		return Enumerable.Range(first, count).SelectMany(i => Shot("Shield[" + i % 2 + "]").Concat(new[] { "wait 1.1" }));
	}

	private static IEnumerable<string> Pads(params string[] pads)
	{
		return pads.SelectMany(p => new[] { "swipe 0 200 0.4", "hit Level/Chords/" + p, "wait 0.2" });
	}

	/// <summary>
	/// Each pair is a path and what the answer to the next "show" of that path holds, in order.
	/// </summary>
	private static void Shows(string output, params string[] pairs)
	{
		int at = 0;
		for (int i = 0; i < pairs.Length; i += 2)
		{
			string ask = "> show " + pairs[i] + "\n";
			at = output.IndexOf(ask, at);
			Assert.True(at >= 0, "no further show of " + pairs[i] + " for " + pairs[i + 1]);
			at += ask.Length;
			string answer = output.Substring(at, output.IndexOf('\n', at) - at);
			Assert.Contains(pairs[i + 1], answer);
		}
	}

	[Fact]
	public void BallsLimitCountsBallsDownScoresEachShieldOnceAndEndsOnShieldsOrBalls()
	{
		string output = Match("OnlyBalls", 0, null, Run(
			"show " + UI + "Popup/CopperRange", "show " + UI + "Popup/SilverRange", "show " + UI + "Popup/GoldRange",
			"tap " + UI + "Popup", "wait 1", "swipe 0 200 0.4", "show " + UI + "BallsLeft",
			"hit Level/Shield[0]", "show " + UI + "ScoreLabel/Score", "hit Level/Shield[0]", "show " + UI + "ScoreLabel/Score", "hit Goal",
			Shot("Shield[1]"), "wait 1.2", "show " + Results + "Trophy", "show " + UI + "BallsLeft", "list", "prefs",
			"tap " + Results + "PlayAgain", "wait 1", "tap " + UI + "Popup", "wait 1",
			Enumerable.Repeat(new[] { "swipe 0 200 0.4", "hit Miss", "wait 1.1" }, 7).SelectMany(c => c),
			"wait 1.2", "show " + UI + "BallsLeft", "show " + Results + "Result", "show " + Results + "Trophy"));
		Shows(output, UI + "Popup/CopperRange", "\"0 - 1\"", UI + "Popup/SilverRange", "\"2 - 3\"", UI + "Popup/GoldRange", "\"4 - 5\"",
			UI + "BallsLeft", "Balls left: 6", UI + "ScoreLabel/Score", "\"100\"", UI + "ScoreLabel/Score", "\"0\"",
			Results + "Trophy", "TrophyGold", UI + "BallsLeft", "Balls left: 5",
			UI + "BallsLeft", "Balls left: 0", Results + "Result", "ResultLose", Results + "Trophy", "not found");
		Assert.Contains("Achievement(Clone)/Close", output);
		Assert.Contains("trophy00 = 2\nunlockedChallenge = 1;0;0;0;0;0;", output);
		Assert.Contains("ChallengeAchievements = 1:", output);
	}

	[Fact]
	public void TimeLimitCountsTheClockDownBringsShieldsBackAndEndsAtZero()
	{
		string output = Match("OnlyTime", 0, null, Run(
			"show " + UI + "Popup/CopperRange", "show " + UI + "Popup/SilverRange", "show " + UI + "Popup/GoldRange",
			"tap " + UI + "Popup", "show " + UI + "Clock/Time", "wait 1.1", "show " + UI + "Clock/Time",
			Shot("Shield[0]"), "show " + UI + "ScoreLabel/Score", "wait 3.1", Shot("Shield[0]"), "show " + UI + "ScoreLabel/Score", "wait 1.1",
			Alternate(16, 1), "show " + UI + "ScoreLabel/Score", "wait 35", "show " + UI + "Clock/Time", "show " + Results + "Trophy", "prefs"));
		Shows(output, UI + "Popup/CopperRange", "\"1470\"", UI + "Popup/SilverRange", "\"1680\"", UI + "Popup/GoldRange", "\"1890\"",
			UI + "Clock/Time", "\"1:00\"", UI + "Clock/Time", "\"0:59\"",
			UI + "ScoreLabel/Score", "\"100\"", UI + "ScoreLabel/Score", "\"200\"", UI + "ScoreLabel/Score", "\"1800\"",
			UI + "Clock/Time", "\"0:00\"", Results + "Trophy", "TrophySilver");
		Assert.Contains("trophy10 = 1\nunlockedChallenge = 0;1;0;0;0;0;", output);
	}

	[Fact]
	public void BallsAndTimeLimitWinsOnShieldsAndLosesWhenTheClockRunsOut()
	{
		string output = Match("BallsAndTime", 0, null, Run(
			"show " + UI + "Popup/Title", "tap " + UI + "Popup", "wait 1.1", "show " + UI + "Clock/Time",
			Shot("Shield[0]"), Shot("Shield[1]"), "show " + UI + "BallsLeft", "wait 1.2", "show " + Results + "Trophy", "prefs",
			"tap " + Results + "PlayAgain", "wait 1", "tap " + UI + "Popup", "wait 62",
			"show " + UI + "Clock/Time", "show " + UI + "BallsLeft", "show " + Results + "Result"));
		Shows(output, UI + "Popup/Title", "balls and time limit", UI + "Clock/Time", "\"0:59\"", UI + "BallsLeft", "Balls left: 5",
			Results + "Trophy", "TrophyGold", UI + "Clock/Time", "\"0:00\"", UI + "BallsLeft", "Balls left: 7", Results + "Result", "ResultLose");
		Assert.Contains("trophy20 = 2\nunlockedChallenge = 0;0;1;0;0;0;", output);
	}

	/// <summary>
	/// Seed 1 draws the order C C D E D for the first challenge (pads C D E). Each round the game
	/// kicks the first chords of the order (1.5 s, then one every 2/3 s), then the player repeats.
	/// </summary>
	private static string SimonSays(params string[] last)
	{
		return Match("SimonSays", 0, null, Run(
			"tap " + UI + "Popup", "wait 1.6", "show Level/Chords/C", "show Ball", "hit Level/Chords/C", "wait 0.7",
			Pads("C"), "wait 2.85", Pads("C", "C"), "wait 3.5", Pads("C", "C", "D"), "wait 4.2", Pads("C", "C", "D", "E"),
			"show " + UI + "BallsLeft", "wait 4.85", Pads(new[] { "C", "C", "D", "E" }.Concat(last).ToArray()), "wait 1",
			"show " + Results + "Score", "show " + Results + "Trophy", "show Level/Chords/" + last[0] + "/Incorrect", "prefs"));
	}

	[Fact]
	public void SimonSaysKicksAGrowingOrderThatThePlayerRepeats()
	{
		string output = SimonSays("D");
		Shows(output, "Level/Chords/C", "pos=(-1.87,", "Ball", "velocity=(-2.56,", UI + "BallsLeft", "Progress: 5",
			Results + "Score", "\"5\"", Results + "Trophy", "TrophyGold", "Level/Chords/D/Incorrect", "played=0");
		Assert.Contains("trophy30 = 2\nunlockedChallenge = 0;0;0;1;0;0;", output);

		output = SimonSays("C");
		Shows(output, Results + "Score", "\"4\"", Results + "Trophy", "TrophyCopper", "Level/Chords/C/Incorrect", "played=1");
		Assert.Contains("trophy30 = 0\n", output);
	}

	[Fact]
	public void KeepUpGlowsTheNextChordOfTheMelodyAndAWrongOneEndsIt()
	{
		// The first melody is E D C E D C.
		string output = Match("KeepUp", 0, null, Run(
			"show " + UI + "Popup/Title", "tap " + UI + "Popup", "wait 1.5",
			"show Level/Chords/E/FadingGlow", "show Level/Chords/D/FadingGlow", Pads("E"), "wait 0.3",
			"show " + UI + "BallsLeft", "show Level/Chords/D/FadingGlow", Pads("D", "C", "E", "D"), "show " + UI + "BallsLeft",
			Pads("E"), "wait 1.2", "show " + Results + "Score", "show " + Results + "Trophy", "prefs"));
		Shows(output, UI + "Popup/Title", "memory mode", "Level/Chords/E/FadingGlow", "alpha=1.00", "Level/Chords/D/FadingGlow", "alpha=0.00",
			UI + "BallsLeft", "Sounds left: 5", "Level/Chords/D/FadingGlow", "alpha=1.00", UI + "BallsLeft", "Sounds left: 1",
			Results + "Score", "\"5\"", Results + "Trophy", "TrophyCopper");
		Assert.Contains("trophy40 = 0\nunlockedChallenge = 0;0;0;0;1;0;", output);
	}

	[Fact]
	public void EndlessMelodyScoresGlowingChordsUntilAWrongOneOrAMissedGlow()
	{
		string output = Match("EndlessMelody", 0, null, Run(
			"tap " + UI + "Popup", "wait 1.2", Pads("E", "D"), "show " + UI + "BallsLeft", Pads("E"), "wait 1.2",
			"show " + Results + "Score", "show " + Results + "Trophy",
			"tap " + Results + "PlayAgain", "wait 1", "tap " + UI + "Popup", "wait 1.2", Pads("E"), "wait 10",
			"show " + Results + "Score", "wait 1.5", "show " + Results + "Score", "show Level/Chords/D/Incorrect", "prefs"));
		Shows(output, UI + "BallsLeft", "Score: 2", Results + "Score", "\"2\"", Results + "Trophy", "not found",
			Results + "Score", "not found", Results + "Score", "\"1\"", "Level/Chords/D/Incorrect", "played=1");
		Assert.DoesNotContain("trophy5", output);
	}

	[Fact]
	public void TheInMatchMenuPausesResumesRestartsAndQuits()
	{
		string output = Match("OnlyTime", 0, null, Run(
			"tap " + UI + "Popup", "wait 2", Shot("Shield[0]"), "key escape", "list", "wait 5", "show " + UI + "Clock/Time",
			"tap " + UI + "Menu/Resume", "wait 1", "show " + UI + "Clock/Time", "tap " + UI + "MenuBar/Restart", "wait 1",
			"show " + UI + "ScoreLabel/Score", "tap " + UI + "Popup", "wait 1.1", "show " + UI + "Clock/Time",
			"key escape", "tap " + UI + "Menu/Quit", "wait 1", "scene"));
		Assert.Contains(UI + "Menu/Resume\n", output);
		Shows(output, UI + "Clock/Time", "\"0:58\"", UI + "Clock/Time", "\"0:57\"", UI + "ScoreLabel/Score", "\"0\"", UI + "Clock/Time", "\"0:59\"");
		Assert.EndsWith("> scene\nMenu\n", output);
	}

	[Fact]
	public void NextGoesToTheNextChallengeThenTheNextModeOrTheMenu()
	{
		string[] clear = Shot("Shield[0]").Concat(Shot("Shield[1]")).Concat(Shot("Shield[2]")).Concat(new[] { "wait 1.2" }).ToArray();
		string output = Match("OnlyBalls", 8, "8;0;0;0;0;0", Run(
			"tap " + UI + "Popup", "wait 1", clear, "tap " + Results + "Next", "wait 1",
			"show " + UI + "Popup/Number", "show " + UI + "BallsLeft", "show " + Results + "Trophy",
			"tap " + UI + "Popup", "wait 1", clear, "prefs", "tap " + Results + "Next", "wait 1", "scene", "show " + UI + "Popup/Title", "show " + UI + "Popup/Number"));
		Shows(output, UI + "Popup/Number", "\"10\"", UI + "BallsLeft", "Balls left: 8", Results + "Trophy", "not found",
			UI + "Popup/Title", "time limit", UI + "Popup/Number", "\"1\"");
		Assert.Contains("unlockedChallenge = 10;0;0;0;0;0;", output);
		Assert.Contains("> scene\nStadium01\n", output);

		output = Match("OnlyBalls", 9, "9;-1;-1;0;-1;-1", Run("tap " + UI + "Popup", "wait 1", clear, "tap " + Results + "Next", "wait 1", "scene"));
		Assert.EndsWith("> scene\nMenu\n", output);
	}

	[Fact]
	public void ASavedTrophyOnlyRisesAndReplayingAnOlderChallengeUnlocksNothing()
	{
		// Four missed balls leave one after both shields: copper, below the saved gold.
		string output = Match("OnlyBalls", 0, "2;0;0;0;0;0", Run(
			"tap " + UI + "Popup", "wait 1", Enumerable.Repeat(new[] { "swipe 0 200 0.4", "hit Miss", "wait 1.1" }, 4).SelectMany(c => c),
			Shot("Shield[0]"), Shot("Shield[1]"), "wait 1.2", "show " + Results + "Trophy", "prefs"), "int trophy00 2");
		Shows(output, Results + "Trophy", "TrophyCopper");
		Assert.Contains("trophy00 = 2\nunlockedChallenge = 2;0;0;0;0;0", output);
	}

	[Fact]
	public void TimeLimitBelowTheCopperThresholdIsALoss()
	{
		// 1470 for copper in the first challenge; fourteen shields pay 1400.
		string output = Match("OnlyTime", 0, null, Run(
			"tap " + UI + "Popup", "wait 1", Alternate(14, 0), "wait 40", "show " + Results + "Result", "show " + Results + "Trophy", "prefs"));
		Shows(output, Results + "Result", "ResultLose", Results + "Trophy", "not found");
		Assert.DoesNotContain("trophy10", output);
	}

	[Fact]
	public void ObstaclesPayByTheirRules()
	{
		// Balls challenge 10: the booster rides the small shield (300) at first and doubles it;
		// boxes pay nothing but bring the ball back and fade away.
		string output = Match("OnlyBalls", 9, "9;0;0;0;0;0", Run(
			"tap " + UI + "Popup", "wait 0.5", "show Level/Shield[2]/Booster", Shot("Shield[2]"), "show " + UI + "ScoreLabel/Score",
			"swipe 0 200 0.4", "hit Level/Box[0]", "wait 0.1", "show Ball", "show " + UI + "ScoreLabel/Score", "wait 2.5", "show Level/Box[1]"));
		Shows(output, "Level/Shield[2]/Booster", "active=true", UI + "ScoreLabel/Score", "\"600\"",
			"Ball", "pos=(0.00, 0.11, -11.00) scale=(0.22, 0.22, 1.00) renderer=on material=Ball alpha=1.00 collider=on velocity=(0.00, 0.00, 0.00)",
			UI + "ScoreLabel/Score", "\"600\"", "Level/Box[1]", "not found");

		// Time challenge 5: the still can pays 1000, stays shut while its text shows, and pays double
		// after the ball touched the crossbar.
		output = Match("OnlyTime", 4, "0;4;0;0;0;0", Run(
			"tap " + UI + "Popup", "wait 1", Shot("Can"), "show " + UI + "ScoreLabel/Score", Shot("Can"), "show " + UI + "ScoreLabel/Score",
			"wait 2", "swipe 0 200 0.4", "hit Gate", "hit Level/Can", "show " + UI + "ScoreLabel/Score"));
		Shows(output, UI + "ScoreLabel/Score", "\"1000\"", UI + "ScoreLabel/Score", "\"1000\"", UI + "ScoreLabel/Score", "\"3000\"");
	}

	[Fact]
	public void AFinishedShieldMatchStaysFinishedAndResumeKeepsTheLastBallTheLast()
	{
		// Balls and time challenge 2: three shields, eight balls, a minute. The last shield is hit
		// after the clock ended the match; then the last ball flies while the game is paused.
		string output = Match("BallsAndTime", 1, "0;0;1;0;0;0", Run(
			"tap " + UI + "Popup", "wait 1", Shot("Shield[0]"), Shot("Shield[1]"), "wait 57", "swipe 0 200 0.4", "wait 3",
			"hit Level/Shield[2]", "hit Goal", "wait 1.5", "show " + Results + "Result", "show " + Results + "Trophy", "prefs",
			"tap " + Results + "PlayAgain", "wait 1", "tap " + UI + "Popup", "wait 1",
			Enumerable.Repeat(new[] { "swipe 0 200 0.4", "hit Miss", "wait 1.1" }, 7).SelectMany(c => c),
			"swipe 0 200 0.4", "key escape", "tap " + UI + "Menu/Resume", "swipe 0 200 0.4", "hit Miss", "wait 2.2",
			"show " + UI + "BallsLeft", "show " + Results + "Result"));
		Shows(output, Results + "Result", "ResultLose", Results + "Trophy", "not found", UI + "BallsLeft", "Balls left: 0", Results + "Result", "ResultLose");
		Assert.Contains("ChallengeAchievements = 0:1:0:", output);
		Assert.Contains("numberLaunch = 1\nunlockedChallenge = 0;0;1;0;0;0\n", output);
	}

	[Fact]
	public void ChordHitsCountNoMoreOnceTheEndIsDecided()
	{
		// Simon says: a wrong fifth chord ends the match with 4 however the next second goes.
		foreach (string next in new[] { "D", "C" })
		{
			string simon = SimonSays("C", next);
			Shows(simon, Results + "Score", "\"4\"", Results + "Trophy", "TrophyCopper", "Level/Chords/C/Incorrect", "played=1");
			Assert.Contains("trophy30 = 0\n", simon);
		}

		// Keep up challenge 3 (C D E C C D E C): a wrong sixth chord, then the right one, is 5 of 8
		// and a loss; then the whole melody and a kick more.
		string output = Match("KeepUp", 2, "0;0;0;0;2;0", Run(
			"tap " + UI + "Popup", "wait 1.5", Pads("C", "D", "E", "C", "C", "E", "D"), "wait 1.5", "show " + Results + "Score", "show " + Results + "Result",
			"tap " + Results + "PlayAgain", "wait 1", "tap " + UI + "Popup", "wait 1.5", Pads("C", "D", "E", "C", "C", "D", "E", "C", "C"), "wait 1.5",
			"show " + Results + "Score", "prefs"));
		Shows(output, Results + "Score", "\"5\"", Results + "Result", "ResultLose", Results + "Score", "\"8\"");
		Assert.DoesNotContain("[Error]", output);
		Assert.Contains("trophy42 = 2\nunlockedChallenge = 0;0;0;0;3;0;", output);
	}
}
