/*
 * Drives the game through scripted Session runs to check the settings panel under
 * /Canvas/DeleteProgression, the in-game shop backed by FakeStore, a manufacturer promo, the demo
 * lock of the dorsalio-ly client and the rate window. Each test builds a session from a saved
 * level with Saved, imported statically from LivesTests, sends commands and then checks Output
 * lines, PlayerPrefs and scene objects. Session.Do clears Output before it runs its commands, so
 * each Output check sees only what the latest Do call printed. xUnit makes a new instance for
 * every test and disposes it afterwards, which resets the fake store between tests.
 */
using System;
using StandIn;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using static Tests.LivesTests;

namespace Tests
{
	/// <summary>
	/// The settings menu, the shop, the promo, the full version and the rate window.
	/// </summary>
	public class MenuTests : IDisposable
	{
		/// <summary>
		/// Path prefix of the settings panel; it is joined to child names to build press commands.
		/// </summary>
		const string Menu = "/Canvas/DeleteProgression/";
		/// <summary>
		/// Read once for the class; the store product ids and the market link checked below are
		/// built from this id.
		/// </summary>
		static readonly string Generic = new GenericClient().GetAndroidPublisherId();

		/// <summary>
		/// Runs after every test in this class, because the tests here arrange purchases and
		/// receipts on the static FakeStore.
		/// </summary>
		public void Dispose() { FakeStore.ResetForTest(); }

		/// <summary>
		/// GameObject.Find returns null for a missing or inactive object, so this throws unless the
		/// button is active in the scene.
		/// </summary>
		static bool Interactable(string path) { return GameObject.Find(path).GetComponent<Button>().interactable; }

		[Fact]
		public void TheMenuTogglesSoundsSavesALevelAndDeletesProgress()
		{
			// Level 5 is saved along with the rateDone and tuto_powerFlameDone keys, so the delete
			// at the end can be shown to remove them.
			using (Session s = Saved(5, new[] { "i\trateDone\t1", "i\ttuto_powerFlameDone\t1" }))
			{
				s.Do("press FlagButton");
				Assert.Contains("[shown] Canvas/DeleteProgression", s.Output);
				Assert.Contains("[text] Canvas/DeleteProgression/Replay/CheckpointNumber: 5", s.Output);
				// The right arrow is drawn at half brightness while the picked level equals the
				// saved level 5, and at full brightness once the left arrow drops it to 4.
				Assert.Contains("[image] Canvas/DeleteProgression/Replay/ButtonRight: RGBA(0.500, 0.500, 0.500, 1.000)", s.Output);

				s.Do("press " + Menu + "Music/ButtonMusic", "press " + Menu + "Sounds/ButtonSounds", "press " + Menu + "Replay/ButtonLeft");
				Assert.Contains("[image] Canvas/DeleteProgression/Music/ButtonMusic: SoundOff RGBA(1.000, 1.000, 1.000, 1.000)", s.Output);
				Assert.Contains("[image] Canvas/DeleteProgression/Sounds/ButtonSounds: SoundOff RGBA(1.000, 1.000, 1.000, 1.000)", s.Output);
				Assert.Contains("[text] Canvas/DeleteProgression/Replay/CheckpointNumber: 4", s.Output);
				Assert.Contains("[image] Canvas/DeleteProgression/Replay/ButtonRight: RGBA(1.000, 1.000, 1.000, 1.000)", s.Output);

				// ButtonSave stores the picked level, then a short play and a pause; the progress
				// text shows the picked level over the saved one as 4/5.
				s.Do("press " + Menu + "Replay/ButtonSave", "wait 8", "tap", "wait 2", "touch Block", "pause");
				Assert.Contains("[text] Canvas/FlagProgression: 4/5", s.Output);
				Assert.False(s.Game.Controller.soundManager.EffectsAS.isPlaying);
				Assert.Equal(4, PlayerPrefs.GetInt("TargetLevel"));
				Assert.Equal(2, PlayerPrefs.GetInt("SoundOff"));
				Assert.Equal(2, PlayerPrefs.GetInt("MusicOff"));

				// Deleting progress removes the level, flag count and the seeded flags but keeps
				// lives, and the tutorial's Intro slide comes back.
				s.Do("resume", "press FlagButton", "press " + Menu + "DeleteProg", "wait 3");
				foreach (string key in new[] { "TargetLevel", "FlagCount", "rateDone", "tuto_powerFlameDone" })
					Assert.False(PlayerPrefs.HasKey(key), key);
				Assert.True(PlayerPrefs.HasKey("lives"));
				Assert.Contains("[text] Canvas/FlagProgression: 0", s.Output);
				Assert.True(GameObject.Find("/Canvas/tutorial/Slides/Intro"));
			}
		}

		[Fact]
		public void ArrowsStopAtTheFirstAndLastLevelsAndContinueKeepsTheLevel()
		{
			using (Session s = Saved(2))
			{
				// Trace for saved level 2: the right arrow stays at 2, three left presses give 1,
				// 0 and 0, and the last right press gives the asserted 1, so the lower stop is 0.
				s.Do("press FlagButton", "press " + Menu + "Replay/ButtonRight");
				for (int i = 0; i < 3; i++) s.Do("press " + Menu + "Replay/ButtonLeft");
				s.Do("press " + Menu + "Replay/ButtonRight");
				Assert.Equal("1", GameObject.Find("CheckpointNumber").GetComponent<Text>().text);

				// Continu closes the panel without saving the picked level, so the target level
				// stays 2.
				s.Do("press " + Menu + "Continu");
				Assert.Contains("[hidden] Canvas/DeleteProgression", s.Output);
				Assert.Equal(2, s.Game.Controller.GetUserTargetLevel());
				Assert.Equal(2, PlayerPrefs.GetInt("TargetLevel"));
			}
		}

		/// <summary>
		/// Without the approval the fake store declines the purchase; the one-second wait lets the
		/// purchase result arrive before the caller checks.
		/// </summary>
		static void Buy(Session s, int item)
		{
			FakeStore.ApproveNextPurchaseForTest();
			s.Do("press /Canvas/WorldIAP/IAP" + item, "wait 1");
		}

		[Fact]
		public void AnUnpaidPurchaseShowsNoConnectionAndApprovedOnesGrantTheirItems()
		{
			using (Session s = Saved(5, new[] { "i\tlives\t1" }))
			{
				// IAP1 is pressed without approval: the pause overlay covers the game while the
				// purchase is pending, then the decline hides it and the shop and shows
				// NoConnection.
				s.Do("press IapWorldIcon", "press /Canvas/WorldIAP/IAP1");
				Assert.Contains("[shown] MainCamera/FollowCamera/OverPause", s.Output);
				s.Do("wait 1");
				Assert.True(s.Logged("Store: purchase of " + Generic + ".iap.item1 declined"));
				Assert.Contains("[hidden] MainCamera/FollowCamera/OverPause", s.Output);
				Assert.Contains("[shown] Canvas/NoConnection", s.Output);
				Assert.Contains("[hidden] Canvas/WorldIAP", s.Output);

				s.Do("wait 5", "press IapWorldIcon");
				// Purchases in order: item3 raises the sun count to 5/5, item4 sets a 120-second
				// restore time, item1 adds 10 (5 to 15), item2 adds 25 (15 to 40), and item5 gives
				// unlimited lives and hides the sun box.
				Buy(s, 3);
				Assert.Contains("[text] Canvas/Suns: 5/5", s.Output);
				Assert.Contains("[shown] Canvas/PremiumSuccess", s.Output);
				Buy(s, 4);
				Assert.Equal(120f, PlayerPrefs.GetFloat("iapRestoreTime"));
				Assert.True(s.Game.Controller.lifeRestoreTimeCurrent <= 120f);
				Buy(s, 1);
				Assert.Contains("[text] Canvas/Suns: 15/5", s.Output);
				Buy(s, 2);
				Assert.Contains("[text] Canvas/Suns: 40/5", s.Output);
				Buy(s, 5);
				Assert.False(s.Game.Controller.sunsBox.activeSelf);
				Assert.Equal(1, PlayerPrefs.GetInt("iapUnlimitedLives"));
				// After all five purchases only IAP1 and IAP2 can still be bought.
				Assert.Equal(new[] { true, true, false, false, false }, Array.ConvertAll(new[] { 1, 2, 3, 4, 5 }, i => Interactable("/Canvas/WorldIAP/IAP" + i)));
			}
			// With no internet the store never initializes, so the buy fails at once with the
			// not-initialized log.
			using (Session s = Saved(5, internet: false))
			{
				s.Do("press IapWorldIcon", "press /Canvas/WorldIAP/IAP1", "wait 1");
				Assert.True(s.Logged("BuyProductID FAIL. Not initialized."));
				Assert.Contains("[shown] Canvas/NoConnection", s.Output);
				Assert.Contains("[hidden] MainCamera/FollowCamera/OverPause", s.Output);
			}
		}

		[Fact]
		public void AtStartItemsWithAReceiptAreGrantedQuietlyAndTheOthersCleared()
		{
			// The receipt exists before boot, so the start-up check grants item4 without the
			// success window, while the saved iapUserMaxLives with no receipt is reset to -1 and
			// max lives fall back to 3.
			FakeStore.GiveReceiptForTest(Generic + ".iap.item4");
			using (Session s = Saved(5, new[] { "i\tiapUserMaxLives\t5" }))
			{
				Assert.Equal(120f, PlayerPrefs.GetFloat("iapRestoreTime"));
				Assert.Equal(-1, PlayerPrefs.GetInt("iapUserMaxLives"));
				Assert.Equal(3, s.Game.Controller.GetCurrentMaxLives());
				Assert.DoesNotContain("[shown] Canvas/PremiumSuccess", s.Output);
				s.Do("press IapWorldIcon");
				Assert.False(Interactable("/Canvas/WorldIAP/IAP4"));
			}
		}

		[Fact]
		public void OnASonyDeviceThePromoGivesTenFreeSunsOnce()
		{
			// The manufacturer option is what makes the promo button appear.
			using (Session s = Saved(5, manufacturer: "Sony"))
			{
				// The promo adds 10 suns to the default 3, giving 13 over a maximum of 3.
				s.Do("press Sony10Suns", "wait 2");
				Assert.Contains("[hidden] Canvas/Sony10Suns", s.Output);
				Assert.Contains("[text] Canvas/Suns: 13/3", s.Output);
				Assert.Contains("[text] Canvas/IAPPromo1Msg1/Text: You got 10 free suns!", s.Output);

				// After the promo the shop has no IAP1, and IAP2 maps to a promo1 product id,
				// which is declined here because nothing was approved.
				s.Do("wait 3", "press IapWorldIcon", "press /Canvas/WorldIAP/IAP2", "wait 1");
				Assert.False(GameObject.Find("/Canvas/WorldIAP/IAP1"));
				Assert.True(s.Logged("Store: purchase of " + Generic + ".promo1.iap.item2 declined"));

				// After a restart on the same prefs the promo button is gone; the command logs its
				// absence instead of throwing.
				s.Restart();
				s.Do("press Sony10Suns");
				Assert.True(s.Logged("no button Sony10Suns on screen"));
			}
		}

		[Fact]
		public void TheLyDemoStopsAtLevelSevenUnpaidAndTheHuaweiCheckQuits()
		{
			// Saved at level 7, reaching the flag opens the demo purchase popup; a failed payment
			// closes it and keeps level 7 locked.
			using (Session s = Saved(7, client: "dorsalio-ly"))
			{
				s.Do("tap", "wait 5", "touch Block", "touch flag", "wait 3");
				Assert.Contains("[shown] CanvasIAP/PanelPopup", s.Output);
				s.Do("press /CanvasIAP/PanelPopup/Buy", "wait 6");
				Assert.True(s.Logged("LY pay result: CODE_PAY_FAIL"));
				Assert.Contains("[hidden] CanvasIAP/PanelPopup", s.Output);
				Assert.Equal(7, s.Game.Controller.GetUserTargetLevel());
				Assert.Equal(0, PlayerPrefs.GetInt("isDemoUnlocked"));
				s.Restart();
				s.Do("tap", "wait 5", "touch Block", "touch flag", "wait 3");
				Assert.Contains("[shown] CanvasIAP/PanelPopup", s.Output);
				// The second time around a tap outside the buttons dismisses the popup.
				s.Do("tap", "wait 1");
				Assert.Contains("[hidden] CanvasIAP/PanelPopup", s.Output);
			}
			// This client runs a payment check at boot and quits when it reports false, before the
			// main scene is loaded.
			using (Session h = new Session("dorsalio-huawei"))
			{
				Assert.True(h.Logged("Huawei pay result: 'false'"));
				Assert.True(h.Game.Quit);
				Assert.False(h.Logged("[scene] LightGiftMain"));
			}
		}

		[Fact]
		public void EveryTenthFlagTheRateWindowOpensTheStorePage()
		{
			// With 9 saved flag touches the next flag is the tenth; the window is not shown 7
			// seconds after the touch but is shown by 10.
			using (Session s = Saved(2, new[] { "i\tflagTouchedCount\t9" }))
			{
				s.Do("tap", "wait 5", "touch Block", "touch flag", "wait 7");
				Assert.DoesNotContain("[shown] CanvasRate", s.Output);
				s.Do("wait 3");
				Assert.Contains("[shown] CanvasRate", s.Output);

				s.Do("press /CanvasRate/Panel/RateButton");
				Assert.Contains("[hidden] CanvasRate", s.Output);
				// The rate button opens the store page built from the publisher id and records
				// rateDone as 1.
				Assert.Equal(new[] { "market://details?id=" + Generic }, Host.OpenedUrls);
				Assert.Equal(1, PlayerPrefs.GetInt("rateDone"));

				// With rateDone removed, the menu's Rate entry opens the page a second time and
				// sets the key again.
				PlayerPrefs.DeleteKey("rateDone");
				s.Do("press FlagButton", "press " + Menu + "Rate");
				Assert.Equal(2, Host.OpenedUrls.Count);
				Assert.Equal(1, PlayerPrefs.GetInt("rateDone"));
			}
		}
	}
}
