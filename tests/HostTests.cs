/*
 * Runs the host end to end on prefs files, checking first-run routing and that overlays catch
 * taps.
 */
using System.IO;
using Xunit;

public class HostTests
{
	[Fact]
	public void FirstRunOpensTheNationPickAndLaterRunsTheMainPane()
	{
		string prefs = GameRun.NewPrefs();
		string first = GameRun.Play(prefs, "wait 3", "scene", "list", "prefs");
		Assert.Contains("Switch request to: NationPick", first);
		Assert.Contains("> scene\nMenu", first);
		Assert.Contains("NationPick/Flags/Flag00", first);
		Assert.Contains("RunCounter = 1", first);

		// Reusing the prefs file from the first run, which now holds RunCounter, sends the start
		// to Main.
		string second = GameRun.Play(prefs, "wait 3", "list");
		Assert.Contains("Switch request to: Main", second);
		Assert.Contains("MainPane/Modes/Training", second);
		File.Delete(prefs);
	}

	[Fact]
	public void APromptAWindowAndTheFaderTakeTheTapsMeantForWhatIsBehindThem()
	{
		// Seeding RunCounter and LastPlayedNation skips the nation pick, and each later tap lands
		// while a prompt, a window or a fade is up.
		string o = GameRun.PlayFresh(new[] { "int\tRunCounter\t1", "int\tLastPlayedNation\t3" }, new[] {
			"wait 4", "key escape", "wait 1", "tap MainPane/Modes/Championship", "wait 3", "tap Windows/QuitPrompt/No", "wait 1",
			"tap MainPane/Options", "wait 1", "tap MainPane/Modes/Training", "wait 3", "scene", "tap Windows/Options/Close", "wait 1",
			"tap MainPane/Modes/Training", "wait 0.1", "tap MainPane/ChangeNation", "wait 3", "scene" });
		Assert.Contains("> tap MainPane/Modes/Championship\ntouched Windows/QuitPrompt/Panel\n> wait 3\n> tap", o);
		Assert.Contains("> tap MainPane/Modes/Training\ntouched Windows/Options/Panel\n> wait 3\n> scene\nMenu\n", o);
		// The fader took the ChangeNation tap, so NationPick never loads and the last scene is the
		// one Training opened.
		Assert.Contains("> tap MainPane/ChangeNation\ntouched _MMControl/Fader\n", o);
		Assert.DoesNotContain("Switch request to: NationPick", o);
		Assert.EndsWith("> scene\nStadium01\n", o);
	}
}
