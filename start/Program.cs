/*
 * Parses the command-line options into an Options object, builds a Game from them and boots it,
 * then passes standard input to the game one line at a time. The loop ends when the game sets
 * Quit, when input runs out, or when Command returns false. An unknown option or a language name
 * that is not a SystemLanguage prints the usage and exits with code 2.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace Start
{
	/// <summary>
	/// The console program that plays the Unity player's part. Options choose the distributor
	/// client and the device; then one command a line from standard input (see README).
	/// </summary>
	public static class Program
	{
		const string Usage = "usage: start [--client generic|dorsalio|dorsalio-huawei|dorsalio-ly] [--language English|ChineseSimplified|ChineseTraditional|...]"
			+ " [--force-language CODE] [--debug-log on|off] [--manufacturer NAME] [--internet on|off] [--prefs FILE] [--seed N]";

		public static int Main(string[] args)
		{
			// Both the current thread and threads created later use the invariant culture, so
			// numbers parse and print the same way whatever the host locale is.
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Options options = new Options();
			for (int i = 0; i < args.Length; i++)
			{
				// When the option is the last argument its value is null, and options that store a
				// string keep that null.
				string value = i + 1 < args.Length ? args[i + 1] : null;
				switch (args[i])
				{
					case "--client": options.Client = value; i++; break;
					case "--language":
						SystemLanguage language;
						// The match ignores case, so "english" selects SystemLanguage.English.
						if (!Enum.TryParse(value, true, out language)) { Console.Error.WriteLine(Usage); return 2; }
						options.Language = language; i++;
						break;
					case "--force-language": options.ForceLanguage = value; i++; break;
					// Only the exact value "on" turns logging on; any other value, or none at all,
					// leaves it off.
					case "--debug-log": options.DebugLog = value == "on"; i++; break;
					case "--manufacturer": options.Manufacturer = value; i++; break;
					// Only the exact value "off" turns internet off; a missing value (null) counts
					// as on.
					case "--internet": options.Internet = value != "off"; i++; break;
					case "--prefs": options.PrefsPath = value; i++; break;
					case "--seed": options.Seed = int.Parse(value, CultureInfo.InvariantCulture); i++; break;
					default: Console.Error.WriteLine(Usage); return 2;
				}
			}
			Game game = new Game(options);
			game.Boot();
			string line;
			while (!game.Quit && (line = Console.ReadLine()) != null)
				if (!game.Command(line)) break;
			return 0;
		}
	}
}
