/*
 * Builds the loader scene and the main scene in code from the parsed Options and the prefabs made
 * earlier. BuildLoader makes the global object, the two intro animations, a scene BlockPool that
 * copies the settings of the prefab pool, the intro camera and OverBlack. BuildMain makes the
 * world objects, sun, bird, camera and audio first, then the UI, recording the windows in a UiRefs
 * as it goes. GameController and Purchaser come next. Button listeners are wired last, because
 * their lambdas capture the controller, the purchaser and the windows, and they find children by
 * the exact names that the Build methods gave them.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using SmartLocalization.Editor;
using static Start.Build;

namespace Start
{
	/// <summary>
	/// The two scenes of the game, built in code in the order the scripts' Awake and Start need:
	/// the loader first, then the main scene LightGiftMain.
	/// </summary>
	public static class Scenes
	{
		public const string Loader = "Loader";
		public const string Main = "LightGiftMain";

		/// <summary>
		/// GlobalGO (Persistent, AdsManager), the block pool that fills over frames, the intro
		/// camera, the distributor intros and OverBlack with LoadGame.
		/// </summary>
		public static void BuildLoader(Options options, Prefabs prefabs)
		{
			// Persistent takes the distributor client chosen with --client.
			GameObject global = Node("GlobalGO");
			global.AddComponent<Persistent>().client = options.Client;
			global.AddComponent<AdsManager>();

			// Both intro objects sit on one canvas and each has IntroAnimEnd. The client intro
			// gets an extra ChinaMainLandIntroAnim state whose event clip names End, and the
			// generic intro plays GenericIntro with an End event.
			GameObject canvas = UI("Canvas", null, typeof(Canvas));
			GameObject client = UI("client_DORSALIO", canvas);
			Animator clientAnim = Animator(client, "Idle", 0f, null);
			clientAnim.runtimeAnimatorController.AddState("ChinaMainLandIntroAnim", EventClip("ChinaMainLandIntroAnim", 3f, "End"));
			client.AddComponent<IntroAnimEnd>();
			Label("Healthy", client);

			GameObject generic = UI("AltaNo", canvas);
			Animator(generic, "GenericIntro", 3f, "End");
			generic.AddComponent<IntroAnimEnd>();

			// Only the pool's settings are copied onto a new component; the prefab pool object is
			// not instantiated.
			GameObject pool = Node("BlockPool");
			CopyPool(prefabs.Pool.GetComponent<BlockPool>(), pool.AddComponent<BlockPool>());

			GameObject cam = Node("Main Camera", null, typeof(Camera));
			cam.tag = "MainCamera";
			cam.transform.position = new Vector3(0f, 0f, -10f);
			Animator camAnim = Animator(cam, "Idle", 0f, null);
			camAnim.runtimeAnimatorController.AddState("FadeToWhite", EventClip("FadeToWhite", 1f, "LoadTheGame"));
			cam.AddComponent<Introduction>();
			cam.AddComponent<MainIntroCam>();

			GameObject over = Node("OverBlack", null, typeof(Animator), typeof(AudioSource));
			over.GetComponent<AudioSource>().clip = Clip("intro");
			over.AddComponent<LoadGame>();
		}

		/// <summary>
		/// Copies references and counts. Arrays are reference types, so both pools share one
		/// blockPrefabs array, and changing an entry in one changes it in the other.
		/// </summary>
		static void CopyPool(BlockPool from, BlockPool to)
		{
			to.blockPrefabs = from.blockPrefabs;
			to.ghostPrefab = from.ghostPrefab;
			to.flagPrefab = from.flagPrefab;
			to.qtyGhost = from.qtyGhost;
			to.qtyFlag = from.qtyFlag;
		}

		/// <summary>
		/// The main scene; GameController is made last so that every other Awake and Start it relies
		/// on has run before its own.
		/// </summary>
		public static void BuildMain(Options options, Prefabs prefabs)
		{
			// The death floor is a trigger under StarDust. Its shape is 0.01 units at scale 1, so
			// the scale of 1000000 x 1000 makes it 10000 units wide and 10 units tall.
			GameObject starDust = Node("StarDust");
			starDust.AddComponent<StarDustSC>();
			GameObject floor = Shape("Floor", starDust, true);
			floor.transform.localScale = new Vector3(1000000f, 1000f, 1f);
			floor.AddComponent<DeathFloor>();

			// BlockMachine gets the two city background prefabs as its background blocks.
			BlockMachine machine = Node("BlockMachine").AddComponent<BlockMachine>();
			machine.bgBlockPrefab1 = prefabs.City1;
			machine.bgBlockPrefab2 = prefabs.City2;

			BuildSun();
			BuildBird();
			GameObject camera = BuildCamera();

			AudioManage audio = Node("AudioPlayer").AddComponent<AudioManage>();
			FillAudio(audio);
			// The ghost-pickup particles must not burst when the scene starts, so playOnAwake is
			// turned off.
			Node("TakeGhostParticle").AddComponent<ParticleSystem>().playOnAwake = false;
			// Without an EventSystem and an input module, no UI button would receive clicks.
			Node("EventSystem", null, typeof(EventSystem), typeof(StandaloneInputModule));

			GameObject canvas = UI("Canvas", null, typeof(Canvas));
			// UiRefs is filled by the Build methods below and read when GameController is set up
			// and when the buttons are wired.
			UiRefs ui = new UiRefs();
			BuildHud(canvas, ui);
			BuildWindows(canvas, ui);
			BuildMenu(canvas, ui);
			BuildTutorial(canvas, ui);
			BuildRate(ui);
			BuildFullVersion(ui);

			// NetworkHttp and AmbianceController are added when the object is created, so they
			// already exist when GameController is added.
			GameObject gcObject = Node("GameController", null, typeof(NetworkHttp), typeof(AmbianceController));
			GameController gc = gcObject.AddComponent<GameController>();
			gc.poolPrefab = prefabs.Pool;
			gc.forceLanguage = options.ForceLanguage;
			// NetworkHttp runs only when --debug-log on was given.
			gcObject.GetComponent<NetworkHttp>().enabled = options.DebugLog;
			gc.SocialMediaPanel = ui.socialPanel;
			gc.dorsalioMap = ui.map;
			gc.startsong = Clip("startsong");
			gc.OnSound = NewSprite("SoundOn");
			gc.OffSound = NewSprite("SoundOff");
			// The two sound toggles start out showing the On sprite. These paths must match the
			// Music/ButtonMusic and Sounds/ButtonSounds objects that BuildMenu creates, or Find
			// returns null and GetComponent fails.
			foreach (string toggle in new[] { "Music/ButtonMusic", "Sounds/ButtonSounds" })
				ui.menu.transform.Find(toggle).GetComponent<Image>().sprite = gc.OnSound;
			gc.GrayArrowColor = new Color(0.5f, 0.5f, 0.5f, 1f);
			gc.ActiveArrowColor = Color.white;
			gc.OverStartColor = new Color(0f, 0f, 0f, 0f);
			gc.OverStartWhite = Color.white;
			gc.OverEndColor = Color.black;

			Purchaser purchaser = Node("Purchaser").AddComponent<Purchaser>();
			Node("SocialManager").AddComponent<SocialManager>();

			// Wiring comes last so that gc, purchaser and every UiRefs field are set before any
			// lambda captures them.
			ui.WireButtons(gc, purchaser);
		}

		static void BuildSun()
		{
			// The sun's bounce collider is on a child, a circle of radius 0.5 that gets its own
			// new physics material. The Sun component has its seven particle systems attached as
			// children.
			GameObject sun = Node("CircleSun", null, typeof(Rigidbody2D));
			Sprite(sun);
			Animator(sun);
			Sun logic = sun.AddComponent<Sun>();
			GameObject trigger = Node("BounceTrigger", sun);
			CircleCollider2D circle = trigger.AddComponent<CircleCollider2D>();
			circle.radius = 0.5f;
			circle.sharedMaterial = new PhysicsMaterial2D("SunBounce");
			trigger.AddComponent<BounceTrigger>();
			Node("GlowBig3", sun).AddComponent<SpriteRenderer>();
			logic.sunPs = Particles("SunParticles", sun);
			logic.Flame = Particles("Flame", sun);
			logic.Colision = Particles("Colision", sun);
			logic.Water = Particles("Water", sun);
			logic.Smoke = Particles("Smoke", sun);
			logic.BigFlame = Particles("BigFlame", sun);
			logic.Trail = Particles("Trail", sun);
			// birdStartOffset is one and a half units to the left of the sun and one and a half
			// units above it.
			logic.birdStartOffset = new Vector3(-1.5f, 1.5f, 0f);
		}

		static void BuildBird()
		{
			// The bird's box collider is a 1 x 1 trigger, so it detects overlaps but does not push
			// other bodies.
			GameObject bird = Node("Bird", null, typeof(LineRenderer));
			Sprite(bird);
			Animator(bird);
			BoxCollider2D box = bird.AddComponent<BoxCollider2D>();
			box.size = new Vector2(1f, 1f);
			box.isTrigger = true;
			bird.AddComponent<Bird>().MySortingLayer = "Default";
			Particles("BirdTrail", bird);

			// BirdFuel gets ten children, FuelUnit0 to FuelUnit9, each holding a Unit sprite. Fuel
			// is added only after they exist, so anything its Awake looks up among the children is
			// already there.
			GameObject fuel = Node("BirdFuel");
			for (int i = 0; i < 10; i++)
				Sprite(Node("Unit", Node("FuelUnit" + i, fuel)));
			fuel.AddComponent<Fuel>();
		}

		static GameObject BuildCamera()
		{
			// This camera's name is MainCamera; the loader camera is named Main Camera. Both carry
			// the MainCamera tag.
			GameObject cam = Node("MainCamera", null, typeof(Camera));
			cam.tag = "MainCamera";
			cam.transform.position = new Vector3(0f, 0f, -10f);
			GameObject follow = Node("FollowCamera", cam);
			GameObject pause = Node("OverPause", follow);
			Sprite(pause);
			// With unscaled time, the pause overlay keeps animating while Time.timeScale is 0
			// during a pause.
			Animator pauseAnim = Animator(pause, "PauseOver", 0.5f, "showEnd");
			pauseAnim.updateMode = AnimatorUpdateMode.UnscaledTime;
			pauseAnim.runtimeAnimatorController.AddState("PauseOverEnd", EventClip("PauseOverEnd", 0.5f, "end"));
			// PauseOver leads to PauseOverEnd, driven by end, which is the event name of the
			// PauseOverEnd clip.
			pauseAnim.runtimeAnimatorController.AddTransition("PauseOver", "PauseOverEnd", "end", true);
			pause.AddComponent<BackPause>();
			Sprite(Node("Over", follow)).color = Color.black;
			cam.AddComponent<MainCamera>();
			return cam;
		}

		/// <summary>
		/// The arrays are filled explicitly with their clip counts, for example ten ColoredBlock
		/// clips. The reflection loop then gives every public AudioClip field that is still null
		/// the clip named after that field. Roar and BearRoar are already set, so the loop skips
		/// them.
		/// </summary>
		static void FillAudio(AudioManage audio)
		{
			audio.LevelChange = Clips("LevelChange", 4);
			audio.LevelChangeOut = Clips("LevelChangeOut", 10);
			audio.ColoredBlockSounds = Clips("ColoredBlock", 10);
			audio.FlyingFace = Clips("FlyingFace", 2);
			audio.RuffGround = Clips("RuffGround", 2);
			audio.Roar = Clip("Roar");
			audio.BearRoar = Clip("BearRoar");
			audio.RandomSounds = Clips("Random", 4);
			audio.BlockSounds = Clips("Block", 9);
			audio.BlackBlockSounds = Clips("BlackBlock", 1);
			audio.HarpSounds = Clips("Harp", 6);
			foreach (System.Reflection.FieldInfo f in typeof(AudioManage).GetFields())
				if (f.FieldType == typeof(AudioClip) && f.GetValue(audio) == null) f.SetValue(audio, Clip(f.Name));
		}

		/// <summary>
		/// What the scene holds beside the objects: the windows that GameController and the
		/// buttons reach.
		/// </summary>
		sealed class UiRefs
		{
			/// <summary>
			/// These are set while the HUD, windows, menu, tutorial, rate and full-version UI are
			/// built, and used only in WireButtons.
			/// </summary>
			public GameObject flagButton, iapIcon, sonySuns, socialLink, controlButton;
			public GameObject menu, socialPanel, map, demoAds;
			public GameObject yesNo, noChoice, noChoiceIap, quit, worldIap, rate, fullVersion;
			public Tutorial tutorial;

			/// <summary>
			/// The onClick listeners the editor would have wired, by the handlers' names.
			/// </summary>
			public void WireButtons(GameController gc, Purchaser purchaser)
			{
				Wire(flagButton, () => gc.ShowdeletepPrefs());
				Wire(iapIcon, () => gc.ShowIAPWorldWindow());
				Wire(sonySuns, () => gc.AddFreeSuns());
				Wire(socialLink, () => gc.OpenSocialLink());
				// The sun is looked up by the name CircleSun when the button is clicked, so
				// BuildSun must keep that name.
				Wire(controlButton, () => GameObject.Find("CircleSun").GetComponent<Sun>().StartBirdControl());

				Transform m = menu.transform;
				// Each path is looked up once, when wiring. A renamed child makes Find return
				// null, and reading .gameObject then throws.
				Wire(m.Find("Continu").gameObject, () => gc.deletePlayerPrefsNO());
				Wire(m.Find("Music/ButtonMusic").gameObject, () => gc.ToggleMusic());
				Wire(m.Find("Sounds/ButtonSounds").gameObject, () => gc.ToggleSounds());
				Wire(m.Find("Replay/ButtonLeft").gameObject, () => gc.ChangeTargetLevel(-1));
				Wire(m.Find("Replay/ButtonRight").gameObject, () => gc.ChangeTargetLevel(1));
				Wire(m.Find("Replay/ButtonSave").gameObject, () => gc.SaveTargetLevel());
				Wire(m.Find("DeleteProg").gameObject, () => gc.deletePlayerPrefs());
				Wire(m.Find("Quit").gameObject, () => gc.QuitGame());
				Wire(m.Find("Tuto").gameObject, () => tutorial.StartSlideshow());
				Wire(m.Find("Rate").gameObject, () => gc.RateGame());
				Wire(m.Find("LeaderBoards").gameObject, () => gc.ShowHighScores());
				Wire(m.Find("Restore").gameObject, () => purchaser.RestorePurchases());
				Wire(m.Find("GainSun").gameObject, () => gc.ShowVideo());
				Wire(m.Find("Social").gameObject, () => gc.ShowSocialMediaPanel());
				Wire(m.Find("Map").gameObject, () => gc.ShowcmgeMap());

				Wire(socialPanel.transform.Find("Face").gameObject, () => gc.OpenSiteSocialLink("facebook"));
				Wire(socialPanel.transform.Find("Insta").gameObject, () => gc.OpenSiteSocialLink("instagram"));
				Wire(socialPanel.transform.Find("Twit").gameObject, () => gc.OpenSiteSocialLink("twitter"));
				Wire(socialPanel.transform.Find("Close").gameObject, () => gc.HideSocialMediaPanel());
				Wire(map.transform.Find("Close").gameObject, () => gc.HidecmgeMap());
				Wire(demoAds.transform.Find("Close").gameObject, () => gc.CloseDorsalioDemoPubs());

				// One UIDefaultWindow instance serves Yes, No and OnlyNo. Yes confirms the action
				// Checkpoint, and both No buttons only hide the window.
				UIDefaultWindow w = yesNo.GetComponent<UIDefaultWindow>();
				Wire(yesNo.transform.Find("Yes").gameObject, () => w.Confirm("Checkpoint"));
				Wire(yesNo.transform.Find("No").gameObject, () => w.Hide());
				Wire(yesNo.transform.Find("OnlyNo").gameObject, () => w.Hide());
				UIDefaultWindow n = noChoice.GetComponent<UIDefaultWindow>();
				Wire(noChoice.transform.Find("Yes").gameObject, () => n.Confirm("Add_sun"));
				UIDefaultWindow ni = noChoiceIap.GetComponent<UIDefaultWindow>();
				Wire(noChoiceIap.transform.Find("WatchAVideo").gameObject, () => ni.Confirm("Add_sun"));
				Wire(noChoiceIap.transform.Find("IAP").gameObject, () => gc.ShowIAPWorldWindow());
				Wire(quit.transform.Find("Yes").gameObject, () => gc.ConfirmQuit());
				Wire(quit.transform.Find("No").gameObject, () => gc.HideQuit());
				for (int i = 1; i <= 5; i++)
				{
					// The product string is declared inside the loop, so each lambda captures its
					// own value; IAP3 buys "iap.item3". If the lambdas used i directly they would
					// all share one variable and see 6.
					string product = "iap.item" + i;
					Wire(worldIap.transform.Find("IAP" + i).gameObject, () => purchaser.PreBuyProductID(product));
				}
				Wire(worldIap.transform.Find("Close").gameObject, () => gc.HideIAPWorld());

				UIRateGame rateWindow = rate.GetComponent<UIRateGame>();
				// Both rate buttons hide the window after calling the controller.
				Wire(rate.transform.Find("Panel/RateButton").gameObject, () => { gc.RateGame(); rateWindow.Hide(); });
				Wire(rate.transform.Find("Panel/Already").gameObject, () => { gc.TurnoffRatingReminder(); rateWindow.Hide(); });
				UIIAPLevels levels = fullVersion.GetComponent<UIIAPLevels>();
				Wire(fullVersion.transform.Find("PanelPopup/Buy").gameObject, () => gc.BuyFullVersion());
				Wire(fullVersion.transform.Find("PanelPopup/Close").gameObject, () => levels.HidePopup());
				Wire(fullVersion.transform.Find("PanelMenu/Buy").gameObject, () => gc.BuyFullVersion());
				Wire(fullVersion.transform.Find("PanelMenu/Close").gameObject, () => levels.Hide());
			}
		}

		/// <summary>
		/// The HUD counters start at "0", and Points, Bounces and FlagProgression each get an
		/// animator. The five picture buttons are saved in UiRefs for wiring.
		/// </summary>
		static void BuildHud(GameObject canvas, UiRefs ui)
		{
			GameObject points = Label("Points", canvas, "0").gameObject;
			Animator(points);
			GameObject bounces = Label("Bounces", canvas, "0").gameObject;
			Animator(bounces);
			Label("Suns", canvas);
			GameObject flags = Label("FlagProgression", canvas, "0").gameObject;
			Animator(flags);
			ui.flagButton = Picture("FlagButton", canvas).gameObject;
			ui.iapIcon = Picture("IapWorldIcon", canvas).gameObject;
			ui.sonySuns = Picture("Sony10Suns", canvas).gameObject;
			ui.socialLink = Picture("SocialDORSALIO", canvas).gameObject;
			ui.controlButton = Picture("ControlButton", canvas).gameObject;
			ui.controlButton.AddComponent<ControlButton>();
		}

		static void BuildWindows(GameObject canvas, UiRefs ui)
		{
			// Each window is built with the child names that WireButtons looks for, such as Close,
			// Yes, No and OnlyNo. Its script is added after its children exist.
			ui.demoAds = UI("dorsalioDemoAds", canvas);
			for (int i = 0; i < 3; i++) Picture("DemoAd" + (i + 1), ui.demoAds);
			Button("Close", ui.demoAds, null);

			ui.yesNo = UI("VideoPubYesNo", canvas);
			Label("Text", ui.yesNo);
			UI("Loading", ui.yesNo);
			Button("Yes", ui.yesNo, null, "");
			Button("OnlyNo", ui.yesNo, null, "");
			Button("No", ui.yesNo, null, "");
			ui.yesNo.AddComponent<UIAdsYesNo>();

			UI("LoadingVideo", canvas).AddComponent<UIAdsLoading>();

			ui.noChoice = UI("VideoPubNoChoice", canvas);
			Label("Text", ui.noChoice);
			UI("Loading", ui.noChoice);
			Button("Yes", ui.noChoice, null, "");
			Label("TimerText", ui.noChoice);
			ui.noChoice.AddComponent<UIAdsNoChoice>();

			ui.noChoiceIap = UI("VideoPubNoChoiceIAP", canvas);
			UI("Loading", ui.noChoiceIap);
			Button("WatchAVideo", ui.noChoiceIap, null, "");
			Button("IAP", ui.noChoiceIap, null, "");
			Label("Text", UI("NoConnection", ui.noChoiceIap));
			Label("TimerText", ui.noChoiceIap);
			ui.noChoiceIap.AddComponent<UIAdsNoChoiceIAP>();

			GameObject noConnection = UI("NoConnection", canvas);
			UI("Loading", noConnection);
			Label("Text", UI("NoConnection", noConnection));
			noConnection.AddComponent<UINoConnection>();

			ui.quit = UI("Quit", canvas);
			Label("QuitBackText", ui.quit);
			// Each Quit button's Text child is localized with the keys quit_yes and quit_no.
			Button("Yes", ui.quit, null, "").transform.Find("Text").gameObject.AddComponent<LocalizedText>().localizedKey = "quit_yes";
			Button("No", ui.quit, null, "").transform.Find("Text").gameObject.AddComponent<LocalizedText>().localizedKey = "quit_no";
			ui.quit.AddComponent<UIQuit>();

			ui.worldIap = UI("WorldIAP", canvas);
			Label("Text", ui.worldIap);
			UI("Loading", ui.worldIap);
			UI("Yes", ui.worldIap);
			// Each of IAP1 to IAP5 holds a TextIAP label and is wired to the matching iap.item
			// product.
			for (int i = 1; i <= 5; i++) Label("TextIAP" + i, Button("IAP" + i, ui.worldIap, null).gameObject);
			Button("Close", ui.worldIap, null);
			ui.worldIap.AddComponent<UIIAPWorld>();

			// The notices: a label as child 0 and their script.
			foreach (var (name, script) in new[] { ("DemoVersion", typeof(UIIAPBuyTop)), ("PremiumSuccess", typeof(UIIAPBuySuccess)),
				("IAPPromo1Msg1", typeof(UISimpleMsg)), ("NoRestore", typeof(UIIAPNoRestore)) })
			{
				// Each notice gets its Text label as child 0 before its script is added.
				GameObject notice = UI(name, canvas);
				Label("Text", notice);
				notice.AddComponent(script);
			}
		}

		/// <summary>
		/// The settings menu (DeleteProgression) with the social panel and the publisher map.
		/// </summary>
		static void BuildMenu(GameObject canvas, UiRefs ui)
		{
			// The button names here are the same strings that WireButtons passes to m.Find, so
			// they must change together.
			GameObject menu = ui.menu = UI("DeleteProgression", canvas);
			foreach (string name in new[] { "DeleteProg", "Quit", "Continu", "Tuto", "LeaderBoards", "Restore", "GainSun", "Rate" })
				Button(name, menu, null, "");
			// Music and Sounds each hold the toggle picture first, then a Text label found through
			// the menu.
			Picture("ButtonMusic", UI("Music", menu));
			Label("Text", menu.transform.Find("Music").gameObject);
			Picture("ButtonSounds", UI("Sounds", menu));
			Label("Text", menu.transform.Find("Sounds").gameObject);
			GameObject replay = UI("Replay", menu);
			Label("ReplayText", replay);
			Picture("ButtonLeft", replay);
			Picture("ButtonRight", replay);
			Button("ButtonSave", replay, null);
			Label("CheckpointNumber", replay, "0");
			Button("Social", menu, null);
			Button("Map", menu, null);
			menu.AddComponent<DeleteProgression>();

			ui.socialPanel = UI("SocialMediaPanel", canvas);
			foreach (string name in new[] { "Face", "Insta", "Twit", "Close" }) Button(name, ui.socialPanel, null);
			Label("ChinaMainLand", ui.socialPanel).gameObject.AddComponent<LocalizedText>().localizedKey = "social_chinamainland";
			// The social panel and the publisher map start hidden. GameController gets both
			// through SocialMediaPanel and dorsalioMap, and the buttons wired to it show and hide
			// them.
			ui.socialPanel.SetActive(false);

			ui.map = UI("PublisherMap", canvas);
			Button("Close", ui.map, null);
			ui.map.SetActive(false);
		}

		/// <summary>
		/// The tutorial and its 16 slides by sibling index (Tutorial.cs Start); the intro slides end
		/// by their animation event.
		/// </summary>
		static void BuildTutorial(GameObject canvas, UiRefs ui)
		{
			// All 16 slides start inactive under Slides, in this order, so reordering the names
			// changes which slide each index reaches.
			GameObject tutorial = UI("tutorial", canvas);
			GameObject slides = UI("Slides", tutorial);
			string[] names = { "Intro", "Bounce", "Controls", "Checkpoints", "FirstGhost", "FirstLight", "FirstDeath", "Pause",
				"FirstDeathStop", "Missed", "Unused", "SeeFlag", "LightUp", "BirdControl", "ClientIntro", "PowerFlame" };
			for (int i = 0; i < names.Length; i++)
			{
				GameObject slide = UI(names[i], slides);
				slide.SetActive(false);
				// Intro (index 0) and ClientIntro (index 14) are text slides, with an IntroSlide
				// animation whose event is OnAnimDone and a TutorialTextBox. Every other slide
				// gets an Image and two labels.
				if (i == 0 || i == 14)
				{
					slide.AddComponent<Text>();
					Animator(slide, "IntroSlide", 3f, "OnAnimDone");
					slide.AddComponent<TutorialTextBox>();
					continue;
				}
				Picture("Image", slide);
				Label("Text1", slide);
				Label("Text2", slide);
			}
			// Tutorial is added after all its slides exist. The menu's Tuto button calls
			// StartSlideshow on this instance.
			ui.tutorial = tutorial.AddComponent<Tutorial>();
		}

		static void BuildRate(UiRefs ui)
		{
			// The rate window is its own root canvas with no parent. WireButtons reaches its
			// buttons through Panel/RateButton and Panel/Already.
			GameObject rate = ui.rate = UI("CanvasRate", null, typeof(Canvas));
			GameObject panel = UI("Panel", rate);
			Label("TextRate", panel);
			Button("RateButton", panel, null, "");
			Button("Already", panel, null, "");
			rate.AddComponent<UIRateGame>();
		}

		static void BuildFullVersion(UiRefs ui)
		{
			// The full-version canvas has a menu panel and a popup panel, each with its own Buy
			// and Close. Both Buy buttons call BuyFullVersion, while the two Close buttons hide
			// the popup or the whole window.
			GameObject full = ui.fullVersion = UI("CanvasIAP", null, typeof(Canvas));
			GameObject menu = UI("PanelMenu", full);
			Button("Buy", menu, null);
			Button("Close", menu, null);
			GameObject popup = UI("PanelPopup", full);
			Label("Text", popup);
			Button("Buy", popup, null, "");
			Button("Close", popup, null);
			full.AddComponent<UIIAPLevels>();
		}
	}
}
