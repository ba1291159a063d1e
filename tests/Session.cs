using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using StandIn;
using Start;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// One run of the start program's game in this process: seeded, with its saved progress in a
	/// temporary file, and the output kept for the test to read.
	/// </summary>
	public sealed class Session : IDisposable
	{
		public readonly List<string> Output = new List<string>();
		public readonly Options Options;
		public Game Game { get; private set; }

		public Session(string client = "generic", SystemLanguage language = SystemLanguage.English,
			string manufacturer = "Generic", bool internet = true, string prefs = null)
		{
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Options = new Options
			{
				Client = client, Language = language, Manufacturer = manufacturer, Internet = internet, Seed = 7,
				PrefsPath = prefs ?? NewPrefsPath()
			};
			Start();
		}

		void Start()
		{
			Output.Clear();
			Host.Output = line => Output.Add(line);
			Game = new Game(Options);
			Game.Boot();
		}

		/// <summary>
		/// The app is closed and started again on the same saved progress.
		/// </summary>
		public void Restart()
		{
			if (!Game.Quit) Game.Command("quit");
			Start();
		}

		public void Do(params string[] commands)
		{
			Output.Clear();
			foreach (string c in commands) Game.Command(c);
		}

		/// <summary>
		/// A saved progress at a level (and the other prefs lines given), so that a session starts
		/// there.
		/// </summary>
		public static string SavedAt(int level, params string[] more)
		{
			string path = NewPrefsPath();
			List<string> lines = new List<string> { "i\tFlagCount\t" + level, "i\tTargetLevel\t" + level };
			lines.AddRange(more);
			File.WriteAllLines(path, lines);
			return path;
		}

		static string NewPrefsPath()
		{
			return Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".prefs");
		}

		public bool Logged(string fragment) { return Output.Exists(l => l.Contains(fragment)); }

		public void Dispose()
		{
			Host.Output = Console.WriteLine;
			if (File.Exists(Options.PrefsPath)) File.Delete(Options.PrefsPath);
		}
	}
}
