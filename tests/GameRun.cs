using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does, in a fresh load context (so the game's static state starts
/// anew), feeds it commands and returns what it printed.
/// </summary>
public static class GameRun
{
	private sealed class FreshContext : AssemblyLoadContext
	{
		public FreshContext() : base(true) { }

		protected override Assembly Load(AssemblyName name)
		{
			string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
			bool own = name.Name == "Host" || name.Name == "Game" || name.Name == "UnityEngine" || name.Name == "Plugins";
			return own && File.Exists(path) ? LoadFromAssemblyPath(path) : null;
		}
	}

	/// <summary>
	/// A first run's way to the main pane: Spain picked with two taps, then the pane settles.
	/// </summary>
	public static readonly string[] ToMain = { "wait 3", "tap NationPick/Flags/Flag03", "tap NationPick/Flags/Flag03", "wait 5" };

	/// <summary>
	/// One run on a fresh prefs file that holds the lines given (type, key, value with tabs
	/// between), deleted afterwards.
	/// </summary>
	public static string PlayFresh(IEnumerable<string> prefLines, IEnumerable<string> commands)
	{
		string prefs = NewPrefs();
		File.WriteAllLines(prefs, prefLines);
		try
		{
			return Play(prefs, commands.ToArray());
		}
		finally
		{
			File.Delete(prefs);
		}
	}

	public static string NewPrefs()
	{
		return Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".prefs");
	}

	/// <summary>
	/// The commands one a line. The line "# purchase", a comment to the host, first makes the
	/// purchase that the store last answered as not made succeed, through the billing stand-in's
	/// test call, as a player who pays.
	/// </summary>
	private sealed class Commands : TextReader
	{
		private readonly Queue<string> lines;
		private readonly StringWriter output;
		private readonly Type billing;

		public Commands(string[] lines, StringWriter output, Type billing)
		{
			this.lines = new Queue<string>(lines);
			this.output = output;
			this.billing = billing;
		}

		public override string ReadLine()
		{
			if (lines.Count == 0) return null;
			string line = lines.Dequeue();
			if (line == "# purchase")
			{
				string id = Regex.Matches(output.ToString(), @"\[Store\] purchase of (\S+) not made").Last().Groups[1].Value;
				billing.GetMethod("CompletePurchaseForTest").Invoke(null, new object[] { id });
			}
			return line;
		}
	}

	public static string Play(string prefsFile, params string[] commands)
	{
		FreshContext context = new FreshContext();
		try
		{
			Assembly host = context.LoadFromAssemblyName(new AssemblyName("Host"));
			StringWriter output = new StringWriter();
			Type billing = context.LoadFromAssemblyName(new AssemblyName("Plugins")).GetType("StoreBinding");
			host.GetType("GameHost").GetMethod("Run").Invoke(null, new object[] { new Commands(commands, output, billing), output, prefsFile, 1 });
			// The touch controller sends down, drag and up to what it touches, and the game's buttons
			// take only some of them, so the engine logs the others as having no receiver on nearly
			// every tap; the tests read the output without those lines.
			return Regex.Replace(output.ToString(), @"\[Error\] SendMessage OnTouch\w+ has no receiver!\n", "");
		}
		finally
		{
			context.Unload();
		}
	}
}
