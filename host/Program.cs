using System;
using System.Globalization;

/// <summary>
/// The start: dotnet run --project host [-- --prefs FILE] [--seed N], then commands on standard
/// input.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		string prefs = "player.prefs";
		int seed = 0;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--prefs") prefs = args[i + 1];
			else if (args[i] == "--seed") seed = int.Parse(args[i + 1], CultureInfo.InvariantCulture);
		}
		GameHost.Run(Console.In, Console.Out, prefs, seed);
	}
}
