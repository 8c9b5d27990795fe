using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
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

	public static string NewPrefs()
	{
		return Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".prefs");
	}

	public static string Play(string prefsFile, params string[] commands)
	{
		FreshContext context = new FreshContext();
		try
		{
			Assembly host = context.LoadFromAssemblyName(new AssemblyName("Host"));
			StringWriter output = new StringWriter();
			host.GetType("GameHost").GetMethod("Run").Invoke(null, new object[] { new StringReader(string.Join("\n", commands)), output, prefsFile, 1 });
			return output.ToString();
		}
		finally
		{
			context.Unload();
		}
	}
}
