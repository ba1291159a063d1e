/*
 * Scripted sessions check how suns come back over time, what happens when the last one is lost,
 * and the checkpoint video prompt on the dorsalio client, both online and offline. Each test
 * builds a Session on a save at a given level and feeds it command strings such as wait, tap,
 * fall, touch, press and quit. It then looks for lines in the session's Output, for entries it
 * logged, or for PlayerPrefs values. Extra prefs are given as lines in the tab-separated kind,
 * key, value form that PlayerPrefs.Load reads, with i for an int and f for a float.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Lives that come back over time, the out-of-lives ad window and the checkpoint ad gate.
	/// </summary>
	public class LivesTests
	{
		/// <summary>
		/// The game started on a save at a level, with the other prefs lines given.
		/// </summary>
		internal static Session Saved(int level, string[] prefs = null, string client = "generic", bool internet = true, string manufacturer = "Generic")
		{
			// A null prefs array becomes an empty one, so SavedAt never receives null.
			return new Session(client, SystemLanguage.English, manufacturer, internet, Session.SavedAt(level, prefs ?? new string[0]));
		}

		static string[] Lives(int lives)
		{
			return new[] { "i\tlives\t" + lives, "f\tlifeRestoreTimeCurrent\t600" };
		}

		[Fact]
		public void LivesComeBackOneEachPeriodWhilePlayingAndForTheTimeAway()
		{
			// Zero lives with 40 seconds left on the restore timer, so "wait 40" should bring back
			// exactly one sun.
			using (Session s = Saved(5, new[] { "i\tlives\t0", "f\tlifeRestoreTimeCurrent\t40" }))
			{
				Assert.Contains("[text] Canvas/Suns: 0/3", s.Output);
				s.Do("wait 40");
				Assert.Contains("[text] Canvas/Suns: 1/3", s.Output);
				Assert.Contains("[hidden] Canvas/VideoPubNoChoiceIAP", s.Output);

				s.Do("quit");
				// Moving lastPlayTs 650 seconds into the past before the restart makes that time
				// count as spent away, which should add one more sun (1/3 becomes 2/3).
				double away = double.Parse(PlayerPrefs.GetString("lastPlayTs"), CultureInfo.InvariantCulture) - 650;
				PlayerPrefs.SetString("lastPlayTs", away.ToString("R", CultureInfo.InvariantCulture));
				PlayerPrefs.Save();
				s.Restart();
				Assert.Contains("[text] Canvas/Suns: 2/3", s.Output);

				s.Do("quit");
				PlayerPrefs.SetInt("lives", 0);
				// With lives at 0 and a further full day (86400 s) away, the restart still shows
				// 3/3, the highest count the text reaches.
				PlayerPrefs.SetString("lastPlayTs", (away - 86400).ToString("R", CultureInfo.InvariantCulture));
				PlayerPrefs.Save();
				s.Restart();
				Assert.Contains("[text] Canvas/Suns: 3/3", s.Output);
			}
		}

		[Fact]
		public void OutOfLivesTheAdWindowCountsDownAndAVideoOrTheMenuGivesASun()
		{
			using (Session s = Saved(5, Lives(1)))
			{
				s.Do("tap", "fall", "wait 9");
				Assert.Contains("[text] Canvas/Suns: 0/3", s.Output);
				Assert.Contains("[shown] Canvas/VideoPubNoChoiceIAP", s.Output);
				// Only the start of the timer text is matched, which leaves its last digit free.
				Assert.Contains(s.Output, l => l.StartsWith("[text] Canvas/VideoPubNoChoiceIAP/TimerText: 09:5"));
				Assert.True(s.Game.Controller.showingModalWindow);

				s.Do("press /Canvas/VideoPubNoChoiceIAP/WatchAVideo");
				Assert.Contains("[hidden] Canvas/VideoPubNoChoiceIAP", s.Output);
				Assert.Contains("[text] Canvas/Suns: 1/3", s.Output);

				// FlagButton opens the menu, and its GainSun button gives a sun through the
				// Add_sun video.
				s.Do("press FlagButton", "press /Canvas/DeleteProgression/GainSun");
				Assert.True(s.Logged("Ads: video Add_sun completed"));
				Assert.Contains("[hidden] Canvas/DeleteProgression", s.Output);
				Assert.Contains("[text] Canvas/Suns: 2/3", s.Output);
			}
		}

		[Fact]
		public void OfflineTheAdWindowsAndTheMenuShowNoConnection()
		{
			using (Session s = Saved(2, Lives(1), client: "dorsalio", internet: false))
			{
				s.Do("press FlagButton", "press /Canvas/DeleteProgression/GainSun");
				Assert.Contains("[shown] Canvas/NoConnection", s.Output);

				// These steps reach the level-two flag while offline; the prompt then offers only
				// OnlyNo, and no Yes button is found at that path.
				s.Do("wait 5", "tap", "wait 5", "touch Block", "touch flag", "wait 2");
				Assert.Contains("[text] Canvas/VideoPubYesNo/Text: No connection: the video can't be shown. / Connect to the internet to pass this checkpoint.", s.Output);
				Assert.False(GameObject.Find("/Canvas/VideoPubYesNo/Yes"));

				s.Do("press /Canvas/VideoPubYesNo/OnlyNo", "fall", "wait 9");
				Assert.Contains("[shown] Canvas/VideoPubNoChoiceIAP", s.Output);
				Assert.Contains("[text] Canvas/VideoPubNoChoiceIAP/NoConnection/Text: No connection. / Please turn on the internet.", s.Output);
				Assert.False(GameObject.Find("/Canvas/VideoPubNoChoiceIAP/WatchAVideo"));
			}
		}

		[Fact]
		public void OnTheDorsalioClientAFlagOfLevelTwoNeedsARewardedVideo()
		{
			using (Session s = Saved(2, client: "dorsalio"))
			{
				s.Do("tap", "wait 5", "touch Block", "touch flag", "wait 1");
				Assert.Contains("[shown] Canvas/VideoPubYesNo", s.Output);
				Assert.Contains("[text] Canvas/VideoPubYesNo/Text: Watch a short video to pass this checkpoint?", s.Output);

				// Declining leaves both the target level and FlagCount at 2; touching the flag
				// again and accepting the video passes the checkpoint.
				s.Do("press /Canvas/VideoPubYesNo/No", "wait 6");
				Assert.Equal(2, s.Game.Controller.GetUserTargetLevel());
				Assert.Equal(2, PlayerPrefs.GetInt("FlagCount"));

				s.Do("touch flag", "wait 1", "press /Canvas/VideoPubYesNo/Yes");
				Assert.True(s.Logged("Ads: video Checkpoint completed"));
				Assert.Contains("[text] Canvas/FlagProgression: 3", s.Output);
			}
		}
	}
}
