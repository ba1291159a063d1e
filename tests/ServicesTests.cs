/*
 * Boots sessions with different clients, device languages, connectivity and saved prefs to check
 * per-client features, localized texts, pause and quit saving, leaderboard reports, social links
 * and the debug log post. Settings are changed by editing Options and calling Restart, which boots
 * again on the same Options and prefs file. The last test calls Sticker.CopyFrom directly, with no
 * session.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Daltara.Stickers;
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Clients, language, quit and save, leaderboards, social links, the debug log and stickers.
	/// </summary>
	public class ServicesTests
	{
		/// <summary>
		/// Find misses inactive objects, so this is true only for an active object.
		/// </summary>
		static bool Shown(string path) { return GameObject.Find(path) != null; }

		[Fact]
		public void EachClientShowsItsSettingsAndAnUnknownClientQuits()
		{
			// In simplified Chinese the dorsalio client shows its health notice, runs ads, offers
			// leaderboards and rating, and its IAP1 button starts the item4 product under its own
			// publisher id.
			using (Session s = new Session("dorsalio", SystemLanguage.ChineseSimplified, prefs: Session.SavedAt(2)))
			{
				Assert.Contains(s.Output, l => l.StartsWith("[text] Canvas/client_DORSALIO/Healthy: 健康游戏忠告"));
				Assert.Contains("[text] Canvas/Suns: 3/3", s.Output);
				Assert.True(GameObject.Find("GlobalGO").GetComponent<AdsManager>().enabled);
				s.Do("wait 5", "press FlagButton");
				Assert.True(Shown("/Canvas/DeleteProgression/LeaderBoards") && Shown("/Canvas/DeleteProgression/Rate"));
				s.Do("press /Canvas/DeleteProgression/Social", "press /Canvas/SocialMediaPanel/Face");
				Assert.Contains("[text] Canvas/SocialMediaPanel/ChinaMainLand: 关注我们，获取最新消息", s.Output);
				Assert.Contains("https://www.facebook.com/ExamplePublisher/", Host.OpenedUrls);
				s.Do("press /Canvas/DeleteProgression/Continu", "wait 5", "press IapWorldIcon", "press /Canvas/WorldIAP/IAP1", "wait 2");
				Assert.True(s.Logged("Store: purchase of " + new DORSALIOClient().GetAndroidPublisherId() + ".iap.item4 started"));
			}
			// The dorsalio-ly client's notice line is logged, but it has no sun counter, ads,
			// shop, leaderboards or rating.
			using (Session s = new Session("dorsalio-ly", prefs: Session.SavedAt(2)))
			{
				Assert.True(s.Logged("[text] Canvas/client_DORSALIO/Healthy: "));
				Assert.False(Shown("/Canvas/Suns"));
				Assert.False(GameObject.Find("GlobalGO").GetComponent<AdsManager>().enabled);
				s.Do("wait 5", "press FlagButton");
				Assert.False(Shown("/Canvas/IapWorldIcon") || Shown("/Canvas/DeleteProgression/LeaderBoards") || Shown("/Canvas/DeleteProgression/Rate"));
			}
			// An unknown client name quits before the main scene loads.
			using (Session s = new Session("dorsalio-mainland"))
			{
				Assert.True(s.Logged("wrong client. Quitting.") && s.Game.Quit);
				Assert.False(s.Logged("[scene] LightGiftMain"));
				Assert.Empty(Host.Errors);
			}
		}

		[Fact]
		public void MenusWindowsAndTutorialShowTheDeviceLanguage()
		{
			// The device language sets the menu, quit dialog and tutorial texts.
			using (Session s = new Session(language: SystemLanguage.ChineseTraditional))
			{
				s.Do("press FlagButton");
				Assert.Contains("[text] Canvas/DeleteProgression/Continu/Text: 繼續", s.Output);
				s.Do("press /Canvas/DeleteProgression/Continu", "key escape");
				Assert.Contains("[text] Canvas/Quit/QuitBackText: 確定要退出遊戲嗎？", s.Output);
				Assert.Contains("[text] Canvas/Quit/Yes/Text: 是", s.Output);
				s.Do("press /Canvas/Quit/No", "tap");
				Assert.Contains("[text] Canvas/tutorial/Slides/Controls/Text1: 操作", s.Output);
			}
		}

		[Fact]
		public void AForcedLanguageWinsAndAnUnsupportedDeviceGetsTheClientDefaultFiltered()
		{
			const string Continue = "[text] Canvas/DeleteProgression/Continu/Text: ";
			// French is not supported, so the dorsalio client falls back to simplified Chinese and
			// the generic one to English, while a forced language wins over both.
			using (Session s = new Session("dorsalio", SystemLanguage.French))
			{
				s.Do("press FlagButton");
				Assert.Contains(Continue + "继续", s.Output);
				s.Options.Client = "generic";
				s.Restart();
				s.Do("press FlagButton");
				Assert.Contains(Continue + "Continue", s.Output);
				s.Options.ForceLanguage = "zh-CHT";
				s.Restart();
				s.Do("press FlagButton");
				Assert.Contains(Continue + "繼續", s.Output);
			}
		}

		[Fact]
		public void EscapeAsksBeforeQuittingAndPauseAndQuitSaveTheGame()
		{
			using (Session s = new Session(prefs: Session.SavedAt(2, "i\tlives\t2", "f\tlifeRestoreTimeCurrent\t20")))
			{
				Assert.Contains("[text] Canvas/Suns: 2/3", s.Output);
				// The invariant culture keeps the decimal point in the command; the wait stops
				// half a second before a sun comes back.
				s.Do("wait " + (s.Game.Controller.lifeRestoreTimeCurrent - 0.5f).ToString(System.Globalization.CultureInfo.InvariantCulture));
				s.Do("pause");
				// Pausing reports the quit event and writes lives, timestamps and counters to the
				// prefs file.
				Assert.True(s.Logged("Analytics: QuitGame {Level on quit: 2, Number of bounce on quit: 0, Number of suns on quit: 2}"));
				string saved = File.ReadAllText(s.Options.PrefsPath);
				foreach (string key in new[] { "\tlives\t2", "\tlastPlayTs\t", "\tLastLevelStoryId\t", "\tflagTouchedCount\t", "\tBlockTouchCount\t", "\tMusicOff\t1" })
					Assert.Contains(key, saved);
				// The last half second passes in real time while paused, so the resume shows the
				// restored sun.
				Thread.Sleep(1000);
				s.Do("resume");
				Assert.Contains("[text] Canvas/Suns: 3/3", s.Output);

				// Escape with the menu open shows no quit dialog; with the menu closed it asks, No
				// restores the time scale, and Yes quits.
				s.Do("press FlagButton", "key escape");
				Assert.False(Shown("/Canvas/Quit"));
				s.Do("press /Canvas/DeleteProgression/Continu", "key escape");
				Assert.Contains("[shown] Canvas/Quit", s.Output);
				s.Do("press /Canvas/Quit/No");
				Assert.Contains("[hidden] Canvas/Quit", s.Output);
				Assert.Equal(1f, Time.timeScale);
				s.Do("key escape", "press /Canvas/Quit/Yes");
				Assert.True(s.Game.Quit);
				Assert.True(s.Logged("Analytics: QuitGame"));
			}
		}

		[Fact]
		public void ARestartReportsTheScoresAndTheMenuShowsTheLeaderboard()
		{
			using (Session s = new Session(prefs: Session.SavedAt(2)))
			{
				// One bounce, a fall and the restart report 1 bounce and 2 flags, which the
				// leaderboard then shows.
				s.Do("tap", "wait 1", "touch", "fall", "wait 8");
				Assert.True(s.Logged("Social: score 1 reported to YOUR_LEADERBOARD_TOP_BOUNCERS_ID"));
				Assert.True(s.Logged("Social: score 2 reported to YOUR_LEADERBOARD_TOP_FLAGS_ID"));
				s.Do("wait 2", "press FlagButton", "press /Canvas/DeleteProgression/LeaderBoards");
				Assert.True(s.Logged("Leaderboard YOUR_LEADERBOARD_TOP_BOUNCERS_ID: 1"));
				Assert.True(s.Logged("Leaderboard YOUR_LEADERBOARD_TOP_FLAGS_ID: 2"));
			}
		}

		[Fact]
		public void TheSocialPanelOpensTheClientLinksAndThePanelsCloseWithTheMenu()
		{
			using (Session s = new Session(prefs: Session.SavedAt(2)))
			{
				s.Do("wait 5", "press FlagButton", "press /Canvas/DeleteProgression/Social",
					"press /Canvas/SocialMediaPanel/Face", "press /Canvas/SocialMediaPanel/Insta", "press /Canvas/SocialMediaPanel/Twit");
				// Links of the generic client, opened in press order.
				Assert.Equal(new[] { "https://www.facebook.com/ExampleStudio/", "https://www.instagram.com/examplestudiogames/",
					"https://twitter.com/ExampleStudioGames" }, Host.OpenedUrls);
				s.Do("press /Canvas/DeleteProgression/Map");
				Assert.True(Shown("/Canvas/PublisherMap") && Shown("/Canvas/SocialMediaPanel"));
				s.Do("press /Canvas/PublisherMap/Close");
				Assert.False(Shown("/Canvas/PublisherMap"));
				// Continu closes the map and the social panel along with the menu.
				s.Do("press /Canvas/DeleteProgression/Map", "press /Canvas/DeleteProgression/Continu");
				Assert.False(Shown("/Canvas/PublisherMap") || Shown("/Canvas/SocialMediaPanel"));
			}
		}

		[Fact]
		public void TheDebugLogPostsOnlyWhenEnabledAndLogsTheResult()
		{
			// With the log off, deleting progress posts nothing; with it on, the post is made and
			// its error logged, as there is no internet.
			using (Session s = new Session(internet: false, prefs: Session.SavedAt(2)))
			{
				s.Do("wait 5", "press FlagButton", "press /Canvas/DeleteProgression/DeleteProg");
				Assert.False(s.Logged("WWW "));
				s.Options.DebugLog = true;
				s.Restart();
				s.Do("press FlagButton", "press /Canvas/DeleteProgression/DeleteProg");
				Assert.True(s.Logged("WWW Error: "));
			}
		}

		[Fact]
		public void CopyFromCopiesTheStickerWithTheGivenIndexAndSharesTheFrames()
		{
			Sticker from = ScriptableObject.CreateInstance<Sticker>();
			from.Name = "wave";
			from.Fps = 24;
			from.Repetitions = 3;
			from.Index = 9;
			from.Sequence = true;
			from.Frames = new List<Texture2D> { new Texture2D(1, 1) };
			Sticker to = ScriptableObject.CreateInstance<Sticker>();
			// The index comes from the argument and not from the source, the asset name is set
			// from Name, and the frame list is shared rather than copied.
			to.CopyFrom(from, 4);
			Assert.Equal("wave", to.name);
			Assert.Equal("wave", to.Name);
			Assert.Equal(24, to.Fps);
			Assert.Equal(3, to.Repetitions);
			Assert.Equal(4, to.Index);
			Assert.True(to.Sequence);
			Assert.Same(from.Frames, to.Frames);
		}
	}
}
