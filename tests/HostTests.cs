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

		string second = GameRun.Play(prefs, "wait 3", "list");
		Assert.Contains("Switch request to: Main", second);
		Assert.Contains("MainPane/Modes/Training", second);
		File.Delete(prefs);
	}
}
