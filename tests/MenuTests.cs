/*
 * Drives the menu through GameRun with scripted taps, drags, waits and key presses, optionally
 * seeded with prefs lines and optionally starting past the nation pick. It then reads the echoed
 * commands, the show answers and the prefs dumps out of the printed text. The private Run
 * overloads build each script, and Match supplies a whole championship match as one command block.
 * Shown, XY and Y pull answers and coordinates out of the output for the asserts.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The menu through the host: one test per menu job, then rules those jobs rest on.
/// </summary>
public class MenuTests
{
	// One run on a fresh prefs file of seed lines (type TAB key TAB value), from the main pane or not.
	private static string Run(string[] seed, bool fromMain, params object[] commands)
	{
		// Each command is a string or a string array such as Match returns; a lone string becomes
		// a one-item array so the lot flattens, and any other type fails the cast.
		IEnumerable<string> all = commands.SelectMany(c => c as string[] ?? new[] { (string)c });
		return GameRun.PlayFresh(seed, fromMain ? GameRun.ToMain.Concat(all) : all);
	}

	private static string Run(params object[] commands)
	{
		// No seed lines means a first run, so ToMain's nation pick applies.
		return Run(new string[0], true, commands);
	}

	// A championship match won (or lost) 3-0 in three rounds, then the result pane's way back.
	private static string[] Match(bool win)
	{
		// A win sends each round's first hit to Goal and its second to Keeper; a loss swaps them.
		string shot = win ? "hit Goal" : "hit Keeper", keep = win ? "hit Keeper" : "hit Goal";
		List<string> c = new List<string>();
		// Each round is a swipe, a hit, a wait, the second hit and a wait, giving 15 commands for
		// three rounds.
		for (int i = 0; i < 3; i++) c.AddRange(new[] { "swipe 0 200 0.4", shot, "wait 5", keep, "wait 3" });
		c.AddRange(new[] { "tap PenaltyUI(Clone)/Results/Menu", "wait 5" });
		return c.ToArray();
	}

	// What each "show PATH" answered, in order.
	internal static string[] Shown(string output, string path)
	{
		// The host echoes each command as "> command", so the captured line is the answer right
		// after it; the path is escaped because paths hold brackets and parentheses such as
		// PenaltyUI(Clone) or [0].
		return Regex.Matches(output, "> show " + Regex.Escape(path) + "\n(.*)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
	}

	internal static string XY(string shown)
	{
		// Keeps the first two numbers of a three-part pos, so "pos=(0.00, 50.00, 1.00)" gives
		// "0.00, 50.00"; with no pos the match fails and the result is empty.
		return Regex.Match(shown, @"pos=\(([^,]+, [^,]+),").Groups[1].Value;
	}

	private static float Y(string shown)
	{
		// Parses the part after the comma, so " 50.00" above gives 50; the invariant culture keeps
		// the dot as the decimal mark whatever the machine's locale.
		return float.Parse(XY(shown).Split(',')[1], System.Globalization.CultureInfo.InvariantCulture);
	}

	[Fact]
	public void NationPickTurnsPagesAndPicksOnASecondTapAskingWhenAChampionshipWouldEnd()
	{
		// Starts without ToMain, so the run opens on the nation pick; a championship is begun as
		// Peru before the nation is changed, and that is what raises the agree popup.
		string o = Run(new string[0], false,
			"wait 1", "drag NationPick/SwipeArea 100 0 0.2", "wait 0.5", "show NationPick/Flags/Flag00", "wait 1.3", "tap NationPick/Arrows/Right", "wait 0.5", "show NationPick/Flags/Flag00", "show NationPick/PageIndicators/Page1",
			"drag NationPick/SwipeArea 100 0 0.2", "wait 0.5", "show NationPick/Flags/Flag00",
			"drag NationPick/Flags/Flag05 -100 0 0.2", "wait 0.5", "show NationPick/Flags/Flag00",
			"tap NationPick/Flags/Flag03", "show NationPick/NationName", "show NationPick/Model", "prefs",
			"tap NationPick/Flags/Flag03", "wait 4", "show MainPane/Model",
			"tap MainPane/Modes/Championship", "wait 5", "key escape", "wait 4", "tap MainPane/ChangeNation", "wait 4.5",
			"tap NationPick/Flags/Flag05", "show NationPick/AgreePopup", "tap NationPick/AgreePopup/No", "show NationPick/AgreePopup", "prefs",
			"tap NationPick/Flags/Flag05", "tap NationPick/AgreePopup/Yes", "wait 0.2", "show NationPick/NationName",
			"tap NationPick/Flags/Flag05", "wait 4", "tap MainPane/Modes/Championship", "wait 5", "show ChampGroup/Row0/Team", "scene");
		// The four Flag00 readings follow the first drag, the right arrow, a second drag and a
		// drag the other way, in that order.
		string[] flag = Shown(o, "NationPick/Flags/Flag00");
		Assert.Contains("texture=america", flag[0]);
		Assert.Contains("texture=albania", flag[1]);
		// After the right arrow, the second page's indicator is drawn at scale 3.
		Assert.Contains("scale=(3.00, 3.00", Shown(o, "NationPick/PageIndicators/Page1")[0]);
		Assert.Contains("texture=estonia", flag[2]);
		Assert.Contains("texture=northernireland", flag[3]);
		Assert.Contains("text=\"Peru\"", Shown(o, "NationPick/NationName")[0]);
		Assert.Contains("texture=peru_home", Shown(o, "NationPick/Model")[0]);
		Assert.Contains("LastPlayedNation = 51", o);
		Assert.Contains("texture=peru_home", Shown(o, "MainPane/Model")[0]);
		string[] popup = Shown(o, "NationPick/AgreePopup");
		Assert.Contains("active=true", popup[0]);
		Assert.Equal("not found", popup[1]);
		// Two matches mean that declining the popup left nation 51 saved in the later dump as
		// well.
		Assert.Equal(2, Regex.Matches(o, "LastPlayedNation = 51").Count);
		Assert.Contains("text=\"San Marino\"", Shown(o, "NationPick/NationName")[1]);
		Assert.Contains("text=\"San Marino\"", Shown(o, "ChampGroup/Row0/Team")[0]);
		// With San Marino confirmed, the championship opens straight on the group, without the
		// load prompt, so the earlier one is not offered.
		Assert.DoesNotContain("Switch request to: ChampLoad", o);
	}

	[Fact]
	public void GameModePadsOpenTheirModesAndLockedOnesAskTheStore()
	{
		string[] pads = { "OnlyBalls", "OnlyTime", "BallsAndTime", "SimonSays", "KeepUp" };
		// In unlockedChallenge, each mode's value here is its pad index plus one, so pad i should
		// show Tile(i+1) unlocked and Tile(i+2) locked; for OnlyBalls, value 1, that is Tile1 and
		// Tile2.
		string open = Run(new[] { "string\tunlockedChallenge\t1;2;3;4;5;0" }, true,
			pads.SelectMany((p, i) => new[] { "tap MainPane/Modes/" + p, "wait 4", "show Challenges/Tiles/Tile" + (i + 1), "show Challenges/Tiles/Tile" + (i + 2), "key escape", "wait 4" }).ToArray(),
			"tap MainPane/Modes/Championship", "wait 5", "key escape", "wait 4", "tap MainPane/Modes/EndlessMelody", "wait 2", "scene");
		// Per mode, the last unlocked tile then the first locked one.
		string[] tiles = Regex.Matches(open, "> show Challenges/Tiles/Tile\\d\n(.*)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
		Assert.Equal(10, tiles.Length);
		for (int i = 0; i < pads.Length; i++)
		{
			Assert.Contains("material=ChallengeUnlocked", tiles[2 * i]);
			Assert.Contains("material=ChallengeLocked", tiles[2 * i + 1]);
		}
		// One Challenge load per pad, while Championship and EndlessMelody reach their own scenes.
		Assert.Equal(5, Regex.Matches(open, "Hiding finished, loading: Challenge").Count);
		Assert.Contains("Hiding finished, loading: ChampGroup", open);
		Assert.Contains("> scene\nStadium03", open);

		// OnlyTime and KeepUp sit at -1 here, so tapping them goes to the store instead of the
		// mode.
		string locked = Run(new[] { "string\tunlockedChallenge\t0;-1;-1;0;-1;-1" }, true,
			"show MainPane/Modes/OnlyTime/Buy", "tap MainPane/Modes/OnlyTime", "wait 1", "tap MainPane/Modes/KeepUp", "wait 1", "scene",
			"tap MainPane/Modes/Training", "wait 2", "scene");
		Assert.Contains("active=true", Shown(locked, "MainPane/Modes/OnlyTime/Buy")[0]);
		// Distinct over the whole line means the two locked pads asked for two different products.
		Assert.Equal(2, Regex.Matches(locked, @"\[Store\] purchase of \S+ not made").Cast<Match>().Select(m => m.Value).Distinct().Count());
		Assert.Contains("> scene\nMenu", locked);
		Assert.DoesNotContain("Switch request to: Challenge", locked);
		Assert.Contains("[GCP] Init: Training", locked);
		Assert.Contains("> scene\nStadium01", locked);
	}

	[Fact]
	public void ChallengePaneShowsProgressAndTrophiesAndStartsOnASecondTap()
	{
		// OnlyBalls at 3 unlocks tiles up to Tile3; trophy values 2, 0 and 1 map to gold, copper
		// and silver badges on the first three tiles.
		string o = Run(new[] { "string\tunlockedChallenge\t3;0;0;0;0;0", "int\ttrophy00\t2", "int\ttrophy01\t0", "int\ttrophy02\t1" }, true,
			"tap MainPane/Modes/OnlyBalls", "wait 4", "list",
			"show Challenges/Tiles/Tile0/Badge", "show Challenges/Tiles/Tile1/Badge", "show Challenges/Tiles/Tile2/Badge", "show Challenges/Tiles/Tile3/Badge",
			"show Challenges/Tiles/Tile3", "show Challenges/Tiles/Tile4",
			"tap Challenges/Tiles/Tile2", "show Challenges/Marker", "scene", "tap Challenges/Tiles/Tile2", "wait 2", "scene");
		// All ten tiles are listed, locked ones included.
		Assert.Equal(10, Regex.Matches(o, "(?m)^Challenges/Tiles/Tile\\d$").Count);
		Assert.Contains("material=TrophyGold", Shown(o, "Challenges/Tiles/Tile0/Badge")[0]);
		Assert.Contains("material=TrophyCopper", Shown(o, "Challenges/Tiles/Tile1/Badge")[0]);
		Assert.Contains("material=TrophySilver", Shown(o, "Challenges/Tiles/Tile2/Badge")[0]);
		// Tile3 is unlocked but has no trophy pref, so it carries no badge.
		Assert.Equal("not found", Shown(o, "Challenges/Tiles/Tile3/Badge")[0]);
		Assert.Contains("material=ChallengeUnlocked (Instance) alpha=1.00", Shown(o, "Challenges/Tiles/Tile3")[0]);
		Assert.Contains("material=ChallengeLocked (Instance) alpha=0.50", Shown(o, "Challenges/Tiles/Tile4")[0]);
		// The first tap on an unlocked tile only moves the marker; the scene stays Menu until the
		// second tap opens Stadium03.
		Assert.Contains("pos=(0.00, 50.00", Shown(o, "Challenges/Marker")[0]);
		Assert.Contains("> scene\nMenu", o);
		Assert.Contains("> scene\nStadium03", o);
	}

	[Fact]
	public void AChampionshipLostInTheGroupEndsOnTheEliminatedPane()
	{
		// The first match is lost and left with escape; coming back offers ChampLoad, where New
		// starts over, as Played 0 confirms, and three more group losses then end it.
		string lost = Run(
			"tap MainPane/Modes/Championship", "wait 5", "tap ChampGroup/Next", "wait 2", Match(false), "key escape", "wait 4",
			"tap MainPane/Modes/Championship", "wait 3", "tap ChampLoad/Prompt/New", "wait 4", "show ChampGroup/Row0/Played",
			"tap ChampGroup/Next", "wait 2", Match(false), "tap ChampGroup/Next", "wait 2", Match(false), "tap ChampGroup/Next", "wait 2", Match(false),
			"show ChampEliminated/Message", "prefs");
		Assert.Contains("text=\"0\"", Shown(lost, "ChampGroup/Row0/Played")[0]);
		Assert.Contains("Switch request to: ChampEliminated", lost);
		Assert.Contains("text=\"Eliminated\"", Shown(lost, "ChampEliminated/Message")[0]);
		Assert.Contains("IsChampSaved = 0", lost);
	}

	[Fact]
	public void AchievementsShowTheSavedStateScrollAndAnUnlockShowsTheNotification()
	{
		string bar = "Windows/Achievements/List/Bars/Achievement(Clone)";
		// The colon list seeds the penalty achievements, with the first unlocked and the second
		// locked.
		string o = Run(new[] { "string\tPenaltyAchievements\t1:0:1:0:0:0:0:0:" }, true,
			"tap MainPane/Achievements", "wait 1", "list", "tap Windows/Achievements/Penalty", "wait 1", "list",
			"show " + bar + "[0]/Background", "show " + bar + "[1]/Background", "show " + bar + "[1]/Name",
			"show Windows/Achievements/List/Bars", "drag Windows/Achievements/List/Bars 0 100 0.3", "show Windows/Achievements/List/Bars",
			"drag Windows/Achievements/List/Bars 0 30000 0.5", "list", "drag Windows/Achievements/List/Bars 0 -30000 0.5", "show Windows/Achievements/List/Bars",
			"tap Windows/Achievements/Back", "wait 0.5", "show Windows/Achievements/Other", "tap Windows/Achievements/Close", "show Windows/Achievements",
			"tap MainPane/Modes/Training", "wait 2", "swipe 0 200 0.4", "hit Goal", "wait 3", "show Achievement(Clone)/Name", "prefs");
		Assert.Contains("Windows/Achievements/Penalty\nWindows/Achievements/Challenge\nWindows/Achievements/Other\nWindows/Achievements/Close", o);
		Assert.Contains("Windows/Achievements/List/Bars\nWindows/Achievements/Back", o);
		Assert.Contains("material=AchievementUnlocked alpha=1.00", Shown(o, bar + "[0]/Background")[0]);
		Assert.Contains("material=AchievementLocked (Instance) alpha=0.50", Shown(o, bar + "[1]/Background")[0]);
		Assert.Contains("text=\"Work it out\"", Shown(o, bar + "[1]/Name")[0]);
		string[] bars = Shown(o, "Windows/Achievements/List/Bars");
		// Dragging up by 100 moves the bar list up.
		Assert.True(Y(bars[1]) > Y(bars[0]));
		Assert.Contains("Windows/Achievements/Panel\nWindows/Achievements/List/Bars\n", o);
		// The far drag back ends where the list started, so scrolling is held at its starting
		// position.
		Assert.Equal(Y(bars[0]), Y(bars[2]));
		Assert.Contains("active=true", Shown(o, "Windows/Achievements/Other")[0]);
		Assert.Equal("not found", Shown(o, "Windows/Achievements")[0]);
		Assert.Contains("text=\"Work it out\"", Shown(o, "Achievement(Clone)/Name")[0]);
		// The goal in training unlocks the second achievement, shown by the notification and saved
		// as 1:1:1.
		Assert.Contains("PenaltyAchievements = 1:1:1:", o);
	}

	[Fact]
	public void OptionsSetAndSaveVolumesAndToggles()
	{
		string o = Run(
			"show Audio", "tap MainPane/Options", "wait 0.5", "drag Windows/Options/Music -250 0 0.3", "show Audio",
			"drag Audio 300 0 0.3", "show Audio",
			"drag Windows/Options/Sound -1000 0 0.3", "tap Windows/Options/Vibrations", "tap Windows/Options/AutoAudio",
			"show Windows/Options/Vibrations/Tick", "show Windows/Options/AutoAudio/Tick", "prefs",
			"tap Windows/Options/Vibrations", "show Windows/Options/Vibrations/Tick", "prefs",
			"tap Windows/Options/Close", "tap MainPane/Modes/Training", "wait 2", "show Audio/Kick");
		Assert.Contains("volume=1.00", Shown(o, "Audio")[0]);
		// Dragging the Music slider 250 left sets 0.44, saved as 0.444, while dragging the Audio
		// object itself leaves it unchanged.
		Assert.Contains("volume=0.44", Shown(o, "Audio")[1]);
		Assert.Contains("volume=0.44", Shown(o, "Audio")[2]);
		Assert.Contains("MusicVolume = 0.444", o);
		// A 1000-unit drag left clamps sound at 0, which carries into the stadium's Kick source.
		Assert.Contains("SoundVolume = 0\n", o);
		Assert.Contains("active=true", Shown(o, "Windows/Options/Vibrations/Tick")[0]);
		Assert.Equal("not found", Shown(o, "Windows/Options/AutoAudio/Tick")[0]);
		// The taps turn Vibrations on and AutoAudio off, and each change is saved at once.
		Assert.Contains("VibrationsEnabled = 1\nWantsAudio = 0", o);
		Assert.Equal("not found", Shown(o, "Windows/Options/Vibrations/Tick")[1]);
		Assert.Contains("VibrationsEnabled = 0\nWantsAudio = 0", o);
		Assert.Contains("volume=0.00", Shown(o, "Audio/Kick")[0]);
	}

	[Fact]
	public void CreditsRollByThemselvesScrollOnADragAndClose()
	{
		string o = Run(
			"tap MainPane/Options", "tap Windows/Options/Credits", "wait 0.5", "show Windows/Credits/Roller", "wait 3", "show Windows/Credits/Roller",
			"drag Windows/Credits/Roller 0 -400 0.2", "show Windows/Credits/Roller", "tap Windows/Credits/Close", "show Windows/Credits");
		// The roller starts at 40, climbs by itself during the wait, and a downward drag brings it
		// back down.
		float[] y = Shown(o, "Windows/Credits/Roller").Select(Y).ToArray();
		Assert.Equal(40f, y[0]);
		Assert.True(y[1] > y[0]);
		Assert.True(y[2] < y[1]);
		Assert.Equal("not found", Shown(o, "Windows/Credits")[0]);
	}

	[Fact]
	public void BackButtonClosesTheWindowElseCancelsThePaneAndOnMainAsksToQuit()
	{
		// Escape closes an open window without a quit prompt, returns from a challenge pane to
		// Main, and asks to quit only on Main.
		string o = Run(
			"tap MainPane/Options", "key escape", "show Windows/Options", "show Windows/QuitPrompt",
			"tap MainPane/Modes/SimonSays", "wait 4", "key escape", "wait 4", "key escape", "show Windows/QuitPrompt",
			"tap Windows/QuitPrompt/No", "show Windows/QuitPrompt", "key escape", "tap Windows/QuitPrompt/Yes", "wait 1", "scene", "wait 1.5", "scene");
		Assert.Equal("not found", Shown(o, "Windows/Options")[0]);
		string[] quit = Shown(o, "Windows/QuitPrompt");
		Assert.Equal("not found", quit[0]);
		Assert.Contains("Hiding finished, loading: Challenge\n> key escape\nSwitch request to: Main", o);
		Assert.Contains("active=true", quit[1]);
		Assert.Equal("not found", quit[2]);
		Assert.Contains("Exiting game\n[Ads] showing fullscreen_exit", o);
		// After Yes, the scene is still Menu one second on, and the quit comes within the next
		// 1.5.
		Assert.Contains("> scene\nMenu\n> wait 1.5\n[Application] Quit", o);
	}

	[Fact]
	public void RateShopAppRaterAndTutorialPrompt()
	{
		// Seeding numberLaunch 1 makes this run an even launch, so the rater appears after the
		// lost match.
		string o = Run(new[] { "int\tnumberLaunch\t1" }, true,
			"tap MainPane/Rate", "tap MainPane/Shop",
			"tap MainPane/Modes/Championship", "wait 5", "tap ChampGroup/Next", "wait 2", Match(false), "list", "tap Windows/AppRater/Rate", "show Windows/AppRater",
			"key escape", "wait 4", "tap MainPane/Tutorial", "show Windows/TutorialPrompt", "tap Windows/TutorialPrompt/Reject", "show Windows/TutorialPrompt",
			"tap MainPane/Tutorial", "tap Windows/TutorialPrompt/Accept", "wait 2", "scene");
		// Rate opens the store page straight from the main pane.
		Assert.Contains("> tap MainPane/Rate\nApplication Rate\n[Application] OpenURL market://details?id=", o);
		// The rater comes after a match on an even launch only; a first run is the first launch.
		string odd = Run("tap MainPane/Modes/Championship", "wait 5", "tap ChampGroup/Next", "wait 2", Match(false), "list");
		Assert.DoesNotContain("APPIRATER", odd);
		Assert.DoesNotContain("Windows/AppRater", odd);
		Assert.Contains("> tap MainPane/Shop\n[Billing] purchase of YOUR_PRODUCT_SKU not made", o);
		Assert.Contains("Windows/AppRater/Rate\nWindows/AppRater/Later", o);
		Assert.Contains("> tap Windows/AppRater/Rate\nApplication Rate\n[Application] OpenURL", o);
		Assert.Equal("not found", Shown(o, "Windows/AppRater")[0]);
		string[] prompt = Shown(o, "Windows/TutorialPrompt");
		// Reject closes the prompt, and Accept opens the tutorial in Stadium01.
		Assert.Contains("active=true", prompt[0]);
		Assert.Equal("not found", prompt[1]);
		Assert.Contains("[GCP] Init: Tutorial", o);
		Assert.Contains("> scene\nStadium01", o);
	}

	[Fact]
	public void AdsShowTheBannerAtStartTheEntryAdOnceAndTheMenuAdOnLaterMainPanes()
	{
		string o = Run(
			"tap MainPane/Modes/Training", "wait 2", "tap PenaltyUI(Clone)/Hud/Pause", "tap PenaltyUI(Clone)/Menu/Quit", "wait 4");
		string start = o.Substring(0, o.IndexOf("Switch request to: NationPick"));
		Assert.Contains("[Ads] showing banner banner", start);
		Assert.Contains("[Ads] banner banner added to the view", start);
		// The entry ad shows once in the whole run.
		Assert.Single(Regex.Matches(o, "showing fullscreen_entry").Cast<Match>());
		// Both loads of Main, after the nation pick and after quitting training, show the menu ad
		// at once.
		Assert.Equal(2, Regex.Matches(o, "Hiding finished, loading: Main\n\\[Ads\\] showing fullscreen_menu").Count);
	}

	// Rules the items rest on.

	[Fact]
	public void NationPagesWrapAroundBothWays()
	{
		// From the first page the left arrow wraps to the last one, where Flag00 shows and Flag01
		// is hidden; the right arrow wraps back to america.
		string o = Run(new string[0], false,
			"wait 3", "tap NationPick/Arrows/Left", "wait 0.5", "show NationPick/Flags/Flag00", "show NationPick/Flags/Flag01",
			"tap NationPick/Arrows/Right", "wait 0.5", "show NationPick/Flags/Flag00");
		string[] first = Shown(o, "NationPick/Flags/Flag00");
		Assert.Contains("renderer=on material=Flag00 (Instance) alpha=1.00 texture=netherland", first[0]);
		Assert.Contains("renderer=off", Shown(o, "NationPick/Flags/Flag01")[0]);
		Assert.Contains("texture=america", first[1]);
	}

	[Fact]
	public void LockedChallengeTilesIgnoreTaps()
	{
		string o = Run("tap MainPane/Modes/OnlyBalls", "wait 4", "tap Challenges/Tiles/Tile3", "tap Challenges/Tiles/Tile3", "wait 2", "show Challenges/Marker", "scene");
		// Tile3 is locked by default, so the marker stays where it started and no scene loads.
		Assert.Contains("pos=(-40.00, 50.00", Shown(o, "Challenges/Marker")[0]);
		Assert.Contains("> scene\nMenu", o);
	}

	[Fact]
	public void APurchaseUnlocksItsModesThenNoAdShowsAndShopAndRateHide()
	{
		string prefs = GameRun.NewPrefs();
		// A shared prefs file carries the purchase from the first run into the second.
		File.WriteAllLines(prefs, new[] { "int\tRunCounter\t1", "int\tLastPlayedNation\t3", "string\tunlockedChallenge\t0;-1;-1;0;-1;-1" });
		// The "# purchase" line completes the store request that the OnlyTime tap just made, so
		// the game sees a paid purchase.
		string bought = GameRun.Play(prefs, "wait 4", "tap MainPane/Modes/OnlyTime", "wait 1", "# purchase", "wait 1", "show MainPane/Modes/OnlyTime/Buy", "prefs");
		string o = GameRun.Play(prefs, "wait 4", "list", "key escape", "tap Windows/QuitPrompt/Yes", "wait 3");
		File.Delete(prefs);
		Assert.Equal("not found", Shown(bought, "MainPane/Modes/OnlyTime/Buy")[0]);
		Assert.Contains("NoAds = true", bought);
		// One purchase turns OnlyTime and BallsAndTime from -1 to 0 and sets NoAds.
		Assert.Contains("unlockedChallenge = 0;0;0;0;-1;-1", bought);
		Assert.DoesNotContain("[Ads] showing", o);
		// Achievements and Tutorial sit next to each other in the list, and even quitting shows no
		// ad.
		Assert.Contains("MainPane/Achievements\nMainPane/Tutorial", o);
		Assert.Contains("[Application] Quit", o);
	}

	[Fact]
	public void ASavedChampionshipOutlivesARestartAndNotificationsLaddersAndGroupsShowAgain()
	{
		// A won match left while its notification shows, then a training's shows; after a restart the
		// saved group resumes.
		string prefs = GameRun.NewPrefs(), first, again;
		try
		{
			// The first run goes through ToMain, so its prefs hold the nation and RunCounter for
			// the second.
			first = GameRun.Play(prefs, GameRun.ToMain.Concat(new[] { "tap MainPane/Modes/Championship", "wait 5", "tap ChampGroup/Next", "wait 2" }).Concat(Match(true))
				.Concat(new[] { "tap ChampGroup/Back", "wait 5", "tap MainPane/Modes/Training", "wait 2", "swipe 0 200 0.4", "hit Goal", "wait 3", "show Achievement(Clone)", "quit" }).ToArray());
			// The restart has no ToMain because the saved prefs lead straight to Main; Load
			// resumes the group with one win and the next opponent.
			again = GameRun.Play(prefs, "wait 5", "tap MainPane/Modes/Championship", "wait 3", "tap ChampLoad/Prompt/Load", "wait 5", "show ChampGroup/Row0/Wins", "tap ChampGroup/Next", "wait 2");
		}
		finally
		{
			File.Delete(prefs);
		}
		Assert.Contains("scale=(2.00, 0.50", Shown(first, "Achievement(Clone)")[0]);
		Assert.Contains("text=\"1\"", Shown(again, "ChampGroup/Row0/Wins")[0]);
		Assert.Contains("[GCP] Init: Championship, Spain against Ecuador", again);

		// A saved quarter-final: the ladder shown twice, and the achievement groups; a final won from slot 1.
		string[] saved = { "int\tRunCounter\t1", "int\tLastPlayedNation\t3", "int\tIsChampSaved\t1", "int\tPlayerNation\t3" };
		// CurrentNations lists nation numbers joined by "a"; the player, nation 3, is seeded at
		// ladder position 5.
		string o = Run(saved.Concat(new[] { "int\tCurrentPhase\t1", "int\tPlayerLadderPos\t5", "int\tCurrentRound\t1", "string\tCurrentNations\t3a8a31a50a41a0a25a33a8a3a44a14" }).ToArray(), false,
			"wait 5", "tap MainPane/Achievements", "wait 1", "tap Windows/Achievements/Penalty", "wait 1", "show Windows/Achievements/List/Bars",
			"drag Windows/Achievements/List/Bars 0 2000 0.5", "tap Windows/Achievements/Back", "wait 0.5", "tap Windows/Achievements/Other", "wait 1",
			"show Windows/Achievements/List/Bars", "tap Windows/Achievements/Back", "wait 0.5", "tap Windows/Achievements/Close",
			"tap MainPane/Modes/Championship", "wait 3", "tap ChampLoad/Prompt/Load", "wait 5", "show ChampLadder/Flags/Flag05", "tap ChampLadder/Back", "wait 5",
			"tap MainPane/Modes/Championship", "wait 3", "tap ChampLoad/Prompt/Load", "wait 5", "show ChampLadder/Flags/Flag05");
		string[] bars = Shown(o, "Windows/Achievements/List/Bars");
		// Each achievements group opens at the same scroll position, even after the penalty list
		// was dragged.
		Assert.Equal(XY(bars[0]), XY(bars[1]));
		// Both ladder visits draw the player's flag in slot 5 enlarged and with the Spain texture.
		Assert.All(Shown(o, "ChampLadder/Flags/Flag05"), f => Assert.Contains("scale=(8.00, 8.00, 1.00) renderer=on material=Flag05 (Instance) alpha=1.00 texture=spain", f));
		// Phase 4 with ladder position 1 goes straight to ChampWon on entering the championship.
		string won = Run(saved.Concat(new[] { "int\tCurrentPhase\t4", "int\tPlayerLadderPos\t1", "string\tCurrentNations\t8a31a50a41a0a25a33a3a8a41a25a3a8a3" }).ToArray(), false,
			"wait 5", "tap MainPane/Modes/Championship", "wait 3");
		Assert.Contains("Switch request to: ChampWon", won);
	}
}
