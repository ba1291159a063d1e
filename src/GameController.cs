/*
 * Runs one play session of the game. Awake finds the scene objects and loads saved lives, rating,
 * purchase and progress values from PlayerPrefs. It also picks a language. Start loads the target
 * level, boots the block machine, credits lives earned while the app was away and calls
 * resetScene. After that, Update refills lives on a timer and turns clicks into a launch or into
 * closing a tutorial box or window, while other components call IncFlagCount, AddPoints,
 * IncBlockTouchCount and DecLives. The purchase, ad and pause windows share Time.timeScale and the
 * inputBlocked, hardPause and showingModalWindow flags, and reloadScene fades the screen out
 * before resetScene rebuilds the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

// Use Game Objects
using System;
using UnityEngine.EventSystems;

using SmartLocalization; // Required namespace for Language Manager
using UnityEngine.Purchasing;

/// <summary>
/// Signature used for general no-argument callbacks.
/// </summary>
public delegate void Callback();
/// <summary>
/// Receives OnShowBackPauseParam when OnShowBackPauseEnd fires.
/// </summary>
public delegate void ShowBackPauseEndCallback(string arg1);
/// <summary>
/// Invoked by LYOnPayResult after a successful payment, then cleared.
/// </summary>
public delegate void BuyFullVersionCallback();

public class GameController : MonoBehaviour {
	
	/// <summary>
	/// True once the sun has been launched; Update's click handling branches on it and Restart sets
	/// it back to false.
	/// </summary>
	public bool gameon;
	public Level[] gameStory;
	/// <summary>
	/// Physics layer indices, exposed as constants so other components can compare against them.
	/// </summary>
	public const int LAYER_BLOCK = 8;
	public const int LAYER_DEAD = 10;

	/// <summary>
	/// Distance units per kilometer in IsCheckPoint: with 10, a traveledDistance of 35 counts as
	/// kilometer 3.
	/// </summary>
	public float kilometerFactor = 10;
	/// <summary>
	/// Base and ceiling of the skip chance returned by GetSkipBlockDifficulty.
	/// </summary>
	public float chanceSkipBlock = 0.2f;
	public float chanceSkipBlockMax = 0.8f;
	/// <summary>
	/// Set by the caller of ShowBackPause and run with OnShowBackPauseParam when OnShowBackPauseEnd
	/// is called; it must be non-null at that point.
	/// </summary>
	public ShowBackPauseEndCallback OnShowBackPause;
	public BuyFullVersionCallback OnBuyFullVersion;
	public string OnShowBackPauseParam;
	public GameObject OverGO; // The Over Screen

	public GameObject OverPause; // The "pause" idle over screen
	public Animator animOverPause;

	private Animator animatorFlag; // The animation that applies to the flag font when passing through a flag
	public Text flagText;

	public Text CheckpointNumber;

	public GameObject scoreBox; 	// The score box
	public Text scoreText;			// The score text

	public GameObject sunsBox;
	public Text sunsText;
	/// <summary>
	/// Run score; Restart resets it to zero through AddPoints(-score) so the text and
	/// Stats.ghostCount update too.
	/// </summary>
	public int score = 0;

	public GameObject BouncescoreBox; 	// The bounce counter Screen
	public Text BouncescoreText;
	/// <summary>
	/// Copy of Stats.blockTouchCount made by ShowBounces for display.
	/// </summary>
	public int TotalBounce = 0;
	public Color GrayArrowColor;
	public Sun sun;


	public AudioClip startsong;					// music when start
	GameObject audioplayer;
	public AudioManage soundManager;

	BlockMachine bm;
	public BlockPool blockPool;

	SmartLocalization.LanguageManager languageManager; // The Language Manager

	public Color ActiveArrowColor;
	public Color OverStartColor;
	public Color OverStartWhite;
	public Color OverEndColor;	// The color of the over screen

	public GameObject poolPrefab;

    /// <summary>
    /// Accumulated by AddTraveled and reset at each checkpoint or level change; IsCheckPoint
    /// converts it into kilometers.
    /// </summary>
    private float traveledDistance = 0f;
    /// <summary>
    /// Flag only stored and returned here; ShowNoConnection sets it to true.
    /// </summary>
    private bool blockPause;
    /// <summary>
    /// Read by GetDifficulty and GetSkipBlockDifficulty.
    /// </summary>
    private float difficulty;
    private int currentKilometer = 0;
    /// <summary>
    /// Level being played; LoadStartCheckpoint copies userTargetLevel into it and GetStory maps it
    /// onto a story entry.
    /// </summary>
    public int currentLevel = 0;
	/// <summary>
	/// When it is not -1, Start plays this level for the session instead of the saved TargetLevel.
	/// </summary>
	public int ForceLevel = -1;

    public bool forceUnlimitedLives = false; // for debugging purposes

	/// <summary>
	/// Set from gameClient in Awake; IsDemo only limits levels when this is true.
	/// </summary>
	private bool isUnlockableDemo = false; // default value
	private bool isDemoUnlocked = false;
    
    public bool forceAndroidIAPFlushHack = false; // to debug coming from an android iap purchase
    /// <summary>
    /// First level index that IsDemo treats as locked.
    /// </summary>
    public int demoLevelLimit = 7; // number of levels in the demo

	/// <summary>
	/// Level the next run starts from, kept in the "TargetLevel" pref. It never exceeds flagCount
	/// (see FixMaxUserTargetLevel).
	/// </summary>
	public int userTargetLevel = 0;
    /// <summary>
    /// Level shown while the options menu is open; it becomes userTargetLevel only through
    /// SaveTargetLevel.
    /// </summary>
    private int selectUserTargetLevel = 0; // uversed but we need it because of regular button mecanism
    public bool isReady = true;
    /// <summary>
    /// Index into GameStory.gameStory chosen by the latest GetStory call.
    /// </summary>
    private int currentStory = 0;
    /// <summary>
    /// Must be set through SetLastTouchedFlag before IncFlagCount, because ReplaceBlocks reads its
    /// position.
    /// </summary>
    private Flag lastTouchedFlag;
    


    private Animator animatorPoints;
	private Animator animatorBounce; // for making the bounce counter disapear after animation




    public Tutorial tutorial;

    private Image MusicBouttonImage;
    private Image SoundsBouttonImage;

    public Sprite OnSound;
    public Sprite OffSound;
    private Image ButtonRight;
    private Image ButtonLeft;

	public int blockTouchCount = 0;
	/// <summary>
	/// Furthest level reached, kept in the "FlagCount" pref; userTargetLevel can be lower when the
	/// player chose to replay.
	/// </summary>
	public int flagCount = 0;

	/// <summary>
	/// The options menu root; many checks treat it being active as "menu open".
	/// </summary>
	GameObject DelButton;  // The Delete Data OverLay

	// Video USED
	GameObject videoWatchButton;

	/// <summary>
	/// Window that the next click during play closes, after a short delay (see
	/// HideFocusedWindowDelay).
	/// </summary>
	IUIBasic focusedWindow;
	public List<UIDefaultWindow> windowStack;

	/// <summary>
	/// Typed as the base window so Awake can swap in the IAP variant when both purchases and ad
	/// lives are enabled.
	/// </summary>
	UIDefaultWindow uiAdsNoChoice;
	
	UIAdsNoChoiceIAP uiAdsNoChoiceIAP;
	UINoConnection uiNoConnection;
	UIQuit uiQuit;

	UIIAPWorld uiIAPWorld;
	
	UIAdsYesNo uiAdsYesNo;
	UIAdsLoading uiAdsLoading;

	/// <summary>
	/// Map from string keys to display strings, public for other components to fill and read.
	/// </summary>
	public Dictionary<string, string> pricesStr = new Dictionary<string, string>();
	
	// Social Icons
	GameObject socialLinkGO;

	// Flag Progress
	GameObject flagButton; // The Button for the progress toggle
	
	public GameObject SocialMedia;
	public GameObject SocialMediaPanel;  // The Social media overlay
	public GameObject dorsalioMap;

	GameObject dorsalioDemoPubs;
		
	// Rate Window
	UIRateGame rateWindow;

	// level window
	UIIAPLevels iapLevelsWindow;

	// buy
	UIIAPBuyTop iapBuyButton;
	UIIAPBuySuccess iapBuySuccess;

	UISimpleMsg iapPromo1Msg1;
	GameObject iapPromo1GetFreeSuns;
	UIIAPNoRestore iapNoRestore;

	public NetworkHttp net;
	public GameClient gameClient;
	/// <summary>
	/// Defaults that Awake replaces with the values from gameClient; RateGame builds the store link
	/// from the Android one.
	/// </summary>
	string publishAndroidId = "com.altano.sunpolis";
	string publishIosId = "<le chiffre ici>";
	
	GameObject iapWorldIcon;

	public AmbianceController ambianceController;
	DeathFloor deathFloor;
	
	/// <summary>
	/// While true, Update ignores mouse clicks; ShowBackPause sets it and OnHideBackPause clears
	/// it.
	/// </summary>
	bool inputBlocked = false;

	// Controls
	public bool btnOptionsEnabled = true;
	ControlButton controlButton;
	GameObject controlButtonOB;

    public MainCamera mainCamLogic;
    public bool gameStoryEnded = false;
	/// <summary>
	/// Seconds left until the next life is regenerated; Update counts it down and it is saved
	/// across sessions.
	/// </summary>
	public float lifeRestoreTimeCurrent = 0f;

	/// <summary>
	/// Story index bookkeeping for GetStory once the fixed story is exhausted. -1 means "not chosen
	/// yet": lastLevelStoryId is for the furthest level and lastPlayedStoryId is for replays.
	/// </summary>
	public int lastRandomLevel = -1;
	int lastPlayedStoryId = -1;
	int lastLevelStoryId = -1;
	/// <summary>
	/// Default life cap. GetCurrentMaxLives can override it with the purchased cap or with
	/// maxLivesLevel2 once userTargetLevel reaches maxLivesLevel2LeveId.
	/// </summary>
	public sbyte maxLives = 3;
	sbyte currentLives = 0;

	sbyte maxLivesLevel2 = 5;
	int maxLivesLevel2LeveId = 8;
	/// <summary>
	/// Seconds needed to regenerate one life. Awake replaces it with the gameClient value, and then
	/// with a purchased value if one is saved.
	/// </summary>
	float lifeRestoreTimeStart = 180;

	/// <summary>
	/// IncFlagCount opens the rate window when flagTouchedCount is a multiple of this, until
	/// rateDone is 1.
	/// </summary>
	public int rateShowFrequency = 10;
	int rateDone = 0;
	int flagTouchedCount = 15;

	/// <summary>
	/// Timestamp in GetTs seconds at the last save; RestoreTimeAndLives credits the time elapsed
	/// since then.
	/// </summary>
	double lastPlayTs = 0;		// time since gamequit
    
    // iap
    bool iapEnabled = false;
   
   	/// <summary>
   	/// 1 means all levels are unlocked (IsPremium); LoadIAPPrefs replaces this default with the
   	/// saved value.
   	/// </summary>
   	int iapAllLevelsUnlocked = 1;
   	public int fullLevelsShowFrequency = 10;
    int iapPurchasedLevels = 0;

	public bool quietPurchase = true;
    /// <summary>
    /// Purchase state values where -1 means not owned. The maxLives and restoreTime values are
    /// otherwise the purchased cap and the purchased restore time in seconds, and the others are
    /// set to 1 once owned.
    /// </summary>
    int iapUserMaxLives = -1;
    float iapRestoreTime = -1;
    int iapUnlimitedLives = -1;
    int iapStarterPack10Lives = -1;
	
	/// <summary>
	/// OnSceneReady and ShowHudElements do nothing until OnIntroDone sets this.
	/// </summary>
	bool introDone = false;

	/// <summary>
	/// When greater than 0, Awake writes this into FlagCount before that pref is read.
	/// </summary>
	public int hackSetFlagCount;

	string platformLeaderboardTopBouncers = string.Empty;
	string platformLeaderboardTopFlags = string.Empty;

	public string lbAndroidTopBouncers = "ANDROID_LEADERBOARD_TOP_BOUNCERS_ID";
	public string lbAndroidTopFlags = "ANDROID_LEADERBOARD_TOP_FLAGS_ID";
	public string lbIosTopBouncers = "topBouncersSunpolis";
	public string lbIosTopFlags = "topFlagsSunpolis";

	/// <summary>
	/// When it is not empty, Awake uses this language code instead of detecting the device culture.
	/// </summary>
	public string forceLanguage = string.Empty;

	public AdsManager adsManager;
	
	/// <summary>
	/// True only during the resetScene call in Start, so PersistStats skips leaderboard reporting
	/// on the first load.
	/// </summary>
	bool firstPlay = true;

	/// <summary>
	/// While true, SaveLives and SaveFlagTouchedCount leave the PlayerPrefs.Save call to their
	/// caller, so several values are written with one flush.
	/// </summary>
	bool pPrefsBufferOn = false;

	/// <summary>
	/// Set during level transitions and the back-pause overlay; ShouldShowIAPWorldIcon hides the
	/// icon while it is on.
	/// </summary>
	public bool hardPause = false;

	/// <summary>
	/// Set through SetModal; while true, clicks do not launch the sun and the options menu does not
	/// open.
	/// </summary>
	public bool showingModalWindow = false;
	static Action<bool> lc;

    public void OnIntroDone()
	{
		// Setting the flag first matters: OnSceneReady returns immediately until introDone is
		// true.
		introDone = true;
		OnSceneReady();
	}
	
	void OnApplicationQuit() {
		print ("on app quit");
		
		// The ly SDK is shut down before the prefs are flushed.
		if (gameClient.GetSDK() == "ly")
        {
            print("quit lysdk");
            Helpers.ExitLYSDK();
        }

		// Buffers the individual saves inside SavePrefs and then flushes them once.
		pPrefsBufferOn = true;
		SavePrefs ();
		pPrefsBufferOn = false;
		// flush lingering buffered prefs
		PlayerPrefs.Save ();
		QuitAnalytics ();
		
	}

	/// <summary>
	/// Sends a Unity Analytics custom event with the level, total bounces and lives at the moment
	/// the app quits or pauses.
	/// </summary>
	void QuitAnalytics() {
		string eventName = "QuitGame";
		Dictionary<string, object> eventData = new Dictionary<string, object> ();
		eventData.Add ("Level on quit", userTargetLevel);
		eventData.Add ("Number of bounce on quit", TotalBounce);
		eventData.Add ("Number of suns on quit", currentLives);
		Analytics.CustomEvent(eventName, eventData);
	}

	/// <summary>
	/// Sends the same kind of event when a checkpoint is activated, with the level and the
	/// remaining lives.
	/// </summary>
	public void LevelAnalytics() {
		string eventName = "ActivateCheckpoint";
		Dictionary<string, object> eventData = new Dictionary<string, object> ();
		eventData.Add ("Level number", userTargetLevel);
		eventData.Add ("Number of suns", currentLives);
		Analytics.CustomEvent(eventName, eventData);
	}

	/// <summary>
	/// Writes every persisted group of values. The lives and flag-count writers skip their own
	/// flush when pPrefsBufferOn is set.
	/// </summary>
	void SavePrefs() {
		SaveLives ();
		SaveLastLevelStoryId ();
		SaveFlagTouchedCount ();
		Stats.Save ();
		SaveAudioPrefs();
		SaveTutorialPrefs ();
	}

	/// <summary>
	/// Remembers the current story as the one to replay at the furthest level, so GetStory keeps
	/// returning it until IncFlagCount clears it.
	/// </summary>
	public void SetLastLevelStory()	{
		if (IsLastLevel ()) {
			lastLevelStoryId = currentStory;
		} 
		SetFlagCountText ();
	}

	public void ResetLastPlayed() {
		lastPlayedStoryId = -1;
	}

	/// <summary>
	/// True when the run starts at the furthest level reached, for example userTargetLevel 5 and
	/// flagCount 5.
	/// </summary>
	bool IsLastLevel() {
		if (userTargetLevel == flagCount) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// The value 2 means off. Each toggle flips the current state, so this relies on sound and
	/// music starting on, and an unset pref (0) or 1 leaves them on.
	/// </summary>
	void LoadAudioPrefs()
	{
		int prefSoundOff = PlayerPrefs.GetInt("SoundOff");
		int prefMusicOff = PlayerPrefs.GetInt("MusicOff");

		if (prefSoundOff == 2) {
			ToggleSounds();
		}
		if (prefMusicOff == 2) {
			ToggleMusic();
		}
	}

	/// <summary>
	/// Stores 1 for on and 2 for off, matching LoadAudioPrefs. Nothing is written if the audio
	/// manager was never found.
	/// </summary>
	void SaveAudioPrefs()
	{
		if (soundManager == null)
			return;

		// preferences sour le son
		if (soundManager.SoundOff == false) {
			PlayerPrefs.SetInt ("SoundOff", 1);
		} else {
			PlayerPrefs.SetInt ("SoundOff", 2);
		}

		if (soundManager.MusicOff == false) {
			PlayerPrefs.SetInt ("MusicOff", 1);
		} else {
			PlayerPrefs.SetInt ("MusicOff", 2);
		}	
	}

	/// <summary>
	/// Both default to -1, so a fresh install picks a random story the first time the fixed story
	/// is exhausted.
	/// </summary>
	void LoadLastLevelStoryId() {
		lastLevelStoryId = PlayerPrefs.GetInt ("LastLevelStoryId", -1);
		lastPlayedStoryId = PlayerPrefs.GetInt ("LastPlayedStoryId", -1);
	}

	void SaveLastLevelStoryId() {
		PlayerPrefs.SetInt ("LastLevelStoryId", lastLevelStoryId);
		PlayerPrefs.SetInt ("LastPlayedStoryId", lastPlayedStoryId);
	}

	/// <summary>
	/// A missing flagTouchedCount pref starts the count at 0 and overrides the field's initial 15.
	/// </summary>
	void LoadRatingInfo() {
		rateDone = PlayerPrefs.GetInt("rateDone", 0);
		flagTouchedCount = PlayerPrefs.GetInt("flagTouchedCount", 0);
	}

	/// <summary>
	/// Saves at once, so the reminder stays off even if the app is killed before quitting.
	/// </summary>
	public void TurnoffRatingReminder() {
		PlayerPrefs.SetInt ("rateDone", 1);
		rateDone = 1;
		PlayerPrefs.Save ();
	}
	
	public void SaveFlagTouchedCount() {
		PlayerPrefs.SetInt ("flagTouchedCount", flagTouchedCount);
		if (pPrefsBufferOn == false)
			PlayerPrefs.Save ();
	}
	
	public void LoadTutorialPrefs() {
		// saved as 1 once the player has seen the tutorial, 0 before
		tutorial.birdControlDone = PlayerPrefs.GetInt("tuto_birdControlDone", 0) == 1;
		tutorial.powerFlameDone = PlayerPrefs.GetInt("tuto_powerFlameDone", 0) == 1;
	}

	public void SaveTutorialPrefs()
	{
		int tuto_birdControlDone = 0;
		if (tutorial.birdControlDone == true) {
			tuto_birdControlDone = 1;
		}

		int tuto_powerFlameDone = 0;
		if (tutorial.powerFlameDone == true) {
			tuto_powerFlameDone = 1;
		}

		PlayerPrefs.SetInt("tuto_birdControlDone", tuto_birdControlDone);
		PlayerPrefs.SetInt("tuto_powerFlameDone", tuto_powerFlameDone);
		PlayerPrefs.Save ();
	}

	///////////////************************iAP
	
	public void LoadIAPPrefs () {
		iapPurchasedLevels = PlayerPrefs.GetInt("iapPurchasedLevels", 0);
		iapAllLevelsUnlocked = PlayerPrefs.GetInt("iapAllLevelsUnlocked", 0);
		iapUserMaxLives = PlayerPrefs.GetInt("iapUserMaxLives", -1);
		iapRestoreTime = PlayerPrefs.GetFloat("iapRestoreTime", -1);
		iapUnlimitedLives = PlayerPrefs.GetInt("iapUnlimitedLives", -1);
		iapStarterPack10Lives = PlayerPrefs.GetInt("iapStarterPack10Lives", -1);
		isDemoUnlocked = (PlayerPrefs.GetInt("isDemoUnlocked", 0) == 1);
		print ("demo unlocked?: " + isDemoUnlocked);
		iapEnabled = true;

		if (iapRestoreTime != -1) {
			lifeRestoreTimeStart = iapRestoreTime;
		}
	}

	/// <summary>
	/// True only for an unlockable demo that has not been unlocked yet, once the player's start
	/// level reaches demoLevelLimit; for example, a limit of 7 and userTargetLevel 7 gives true.
	/// </summary>
	public bool IsDemo() {
		return (
			isUnlockableDemo != false && 
			isDemoUnlocked == false && 
			userTargetLevel >= demoLevelLimit
		);
	}

	/// <summary>
	/// Only sends a network message, and only when the all-levels flag is set.
	/// </summary>
	public void ResetPurchasedLevelsForRestore() {
		if (iapAllLevelsUnlocked == 1) {
			net.SendData("this is an android refund!!");
		}
    }

	/// <summary>
	/// Ignored until LoadIAPPrefs has set iapEnabled, so early calls do not overwrite the saved
	/// count.
	/// </summary>
	public void AddPurchasedLevels(int qty) {
        if (iapEnabled) {
			iapPurchasedLevels += qty;
            PlayerPrefs.SetInt("iapPurchasedLevels", iapPurchasedLevels);
            PlayerPrefs.Save();
		}
    }
	
	
	/// <summary>
	/// Takes the first leaderboard id from each gameClient list; setBehaviorIos takes the second
	/// and also shows the Restore button when IAP is enabled. Start calls only the Android variant.
	/// </summary>
	void setBehaviorAndroid() {
		
		platformLeaderboardTopBouncers = gameClient.GetLbItems("topBouncers")[0];
		platformLeaderboardTopFlags = gameClient.GetLbItems("topFlags")[0];
	}

	void setBehaviorIos() {

		platformLeaderboardTopBouncers = gameClient.GetLbItems("topBouncers")[1];
		platformLeaderboardTopFlags = gameClient.GetLbItems("topFlags")[1];
		
		if (gameClient.GetIAPEnabled()) {
			DelButton.transform.Find("Restore").gameObject.SetActive(true);
		} else {
			DelButton.transform.Find("Restore").gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Keeps the saved start level from pointing past the furthest level reached. For example,
	/// TargetLevel 9 with flagCount 6 is rewritten as 6.
	/// </summary>
	void FixMaxUserTargetLevel() { // in case of back per level switch (demo!)
		if (userTargetLevel > flagCount) {
			userTargetLevel = flagCount;
			PlayerPrefs.SetInt("TargetLevel", userTargetLevel);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// True for a player who has saved progress but no "upgradeDone" marker yet; Awake sets the
	/// marker on every start.
	/// </summary>
	bool IsUpgrade() {
			return PlayerPrefs.HasKey("FlagCount") && !PlayerPrefs.HasKey("upgradeDone");
	}

	void SetUpgradeDone() {
			PlayerPrefs.SetInt("upgradeDone", 1);
			PlayerPrefs.Save();
	}

    /// <summary>
    /// Clears the saved purchase keys and the matching fields; iapPurchasedLevels is set to 0
    /// rather than deleted.
    /// </summary>
    public void FlushIAP() {
        net.SendData("Flushing IAP");
        PlayerPrefs.SetInt("iapPurchasedLevels", 0);
        PlayerPrefs.DeleteKey("iapUserMaxLives");
        PlayerPrefs.DeleteKey("iapRestoreTime");
        PlayerPrefs.DeleteKey("iapUnlimitedLives");
		PlayerPrefs.DeleteKey("isDemoUnlocked");
        iapUserMaxLives = -1;
        iapRestoreTime = -1;
        iapUnlimitedLives = -1;
        PlayerPrefs.Save();
    }
    
    public void FlushRateSettings() {
        PlayerPrefs.DeleteKey("rateDone");
        rateDone = 0;
        PlayerPrefs.Save();
    }
    
    public int GetIapUnlimitedLives() {
        return iapUnlimitedLives;
    }

    /// <summary>
    /// Returns seconds since a fixed UTC instant. Only differences between two calls are used, so
    /// the choice of instant does not change the elapsed time.
    /// </summary>
    double GetTs(){
       DateTime epochStart = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
       return (System.DateTime.UtcNow - epochStart).TotalSeconds;
    } 

	void LoadLivesPrefs() {
		// Stored as a round-trip ("R") string because PlayerPrefs has no double type. If nothing
		// is saved, the default is now, so a first launch credits no offline time.
		lastPlayTs = Convert.ToDouble(PlayerPrefs.GetString("lastPlayTs", GetTs().ToString("R")));
        currentLives = (sbyte)PlayerPrefs.GetInt("lives", maxLives);
        lifeRestoreTimeCurrent = PlayerPrefs.GetFloat("lifeRestoreTimeCurrent", 0f);
	}

	public void LYOnSwitchAccount(string msg) {
		PauseGame (false);
		Debug.Log ("LY switch account: " + msg);
	}

	/// <summary>
	/// Any pay result first closes the levels popup. On success OnBuyFullVersion runs and must have
	/// been set; the unlock pref is then written without an immediate Save.
	/// </summary>
	public void LYOnPayResult(string msg) {
		Debug.Log ("LY pay result: " + msg);
		iapLevelsWindow.HidePopup ();
		if (msg == "CODE_PAY_SUCCESS") {
			print("success pay");
            OnBuyFullVersion.Invoke();
			PlayerPrefs.SetInt("isDemoUnlocked", 1);
			isDemoUnlocked = true;
		}
		OnBuyFullVersion = null; // avoid it being fired several times
	}

	public void LYOnLoginResult(string msg) {
		PauseGame (false);
		Debug.Log ("LY login result: " + msg);
	}

	public void LYOnInitResult(string msg) {
		PauseGame (false);
		Debug.Log ("LY init result: " + msg);
	}

	/// <summary>
	/// On pause, the timestamp is taken first so SaveLives stores the exact moment of leaving. On
	/// resume, lives for the time spent away are credited.
	/// </summary>
	void OnApplicationPause(bool paused) {
		print ("on application pause!");
		
		if (paused) {
			lastPlayTs = GetTs();
			pPrefsBufferOn = true;
			SavePrefs();
			pPrefsBufferOn = false;
			// flush lingering buffered prefs
			PlayerPrefs.Save ();
			QuitAnalytics ();
		} else {
			RestoreTimeAndLives();
		}
	}

	/// <summary>
	/// The lives and rating values are loaded first because Start's RestoreTimeAndLives relies on
	/// lastPlayTs and lifeRestoreTimeCurrent.
	/// </summary>
	void Awake() {
		// load lives
		LoadLivesPrefs();
		// load rating info
		LoadRatingInfo();

		Stats.Load();
		// This writes the override into the pref; the FlagCount read further down then picks it
		// up.
		if (hackSetFlagCount > 0) {
			flagCount = hackSetFlagCount;
			PlayerPrefs.SetInt("FlagCount", hackSetFlagCount);
			PlayerPrefs.Save();
		}

		// net
		net = gameObject.GetComponent<NetworkHttp>();

		// bm
		bm = GameObject.Find("BlockMachine").GetComponent<BlockMachine>();

		// Ambiance
		ambianceController = gameObject.GetComponent<AmbianceController>();

		// DeathFloor
		deathFloor = GameObject.Find("/StarDust/Floor").GetComponent<DeathFloor>();

		// Places the death floor at the block machine's default position before any level info
		// exists.
		deathFloor.SetFloorPosition(bm.defaultFloorPosition);

		// windows stack
		windowStack = new List<UIDefaultWindow>();

		dorsalioDemoPubs = GameObject.Find("/Canvas/dorsalioDemoAds").gameObject;
		CloseDorsalioDemoPubs();
		
        uiAdsYesNo = GameObject.Find ("/Canvas/VideoPubYesNo").GetComponent<UIAdsYesNo> ();
		uiAdsLoading = GameObject.Find ("/Canvas/LoadingVideo").GetComponent<UIAdsLoading> ();
		uiAdsYesNo.gameObject.SetActive (false);
		uiAdsLoading.gameObject.SetActive (false);

        uiAdsNoChoice = GameObject.Find ("/Canvas/VideoPubNoChoice").GetComponent<UIAdsNoChoice> ();
		uiAdsNoChoice.gameObject.SetActive (false);

        uiAdsNoChoiceIAP = GameObject.Find("/Canvas/VideoPubNoChoiceIAP").GetComponent<UIAdsNoChoiceIAP>();
		uiAdsNoChoiceIAP.gameObject.SetActive(false);

		uiNoConnection = GameObject.Find("/Canvas/NoConnection").GetComponent<UINoConnection>();
		uiNoConnection.gameObject.SetActive(false);

		uiQuit = GameObject.Find("/Canvas/Quit").GetComponent<UIQuit>();
		uiQuit.gameObject.SetActive(false);

		uiIAPWorld = GameObject.Find("/Canvas/WorldIAP").GetComponent<UIIAPWorld>();
		
		rateWindow = GameObject.Find("/CanvasRate").GetComponent<UIRateGame>();
		iapLevelsWindow = GameObject.Find("/CanvasIAP").GetComponent<UIIAPLevels>();

		iapBuyButton = GameObject.Find("/Canvas/DemoVersion").GetComponent<UIIAPBuyTop>();
		iapBuySuccess = GameObject.Find("/Canvas/PremiumSuccess").GetComponent<UIIAPBuySuccess>();

		iapPromo1Msg1 = GameObject.Find("/Canvas/IAPPromo1Msg1").GetComponent<UISimpleMsg>();
		iapPromo1GetFreeSuns = GameObject.Find("/Canvas/Sony10Suns").gameObject;
		iapPromo1GetFreeSuns.SetActive(false);

		iapNoRestore = GameObject.Find("/Canvas/NoRestore").GetComponent<UIIAPNoRestore>();

		socialLinkGO = GameObject.Find("/Canvas/SocialDORSALIO");
		socialLinkGO.SetActive(false);
		
		iapWorldIcon = GameObject.Find("/Canvas/IapWorldIcon");
		iapWorldIcon.SetActive(false);

		mainCamLogic = GameObject.Find("MainCamera").GetComponent<MainCamera>();
        tutorial = GameObject.Find("tutorial").GetComponent<Tutorial>();
		
		//Controls
		controlButtonOB = GameObject.Find ("/Canvas/ControlButton");
		controlButton = controlButtonOB.GetComponent<ControlButton> ();
		
		// BlockPool prefab is also a load method at once
		GameObject bp = GameObject.Find("BlockPool");

        animatorFlag = GameObject.Find("FlagProgression").GetComponent<Animator>();
		flagText = GameObject.Find("FlagProgression").GetComponent<Text>();

		// Suns
		sunsBox =  GameObject.Find("Suns");
		
		sunsText = sunsBox.GetComponent<Text>();
		
		videoWatchButton = GameObject.Find("GainSun").gameObject;
		
		// Check if there's already a global existing (from other scenes)
		GameObject glObj = GameObject.Find("GlobalGO");
		// GlobalGO survives between scenes; it is created here only when no earlier scene created
		// it, and it supplies gameClient and the ads manager.
		if (glObj == null) {
			glObj = new GameObject("GlobalGO");
			glObj.AddComponent<Persistent> ();
			glObj.AddComponent<AdsManager>(); 
		}
		
		Persistent persistent = glObj.GetComponent<Persistent>();
		gameClient = persistent.gameClient;
		
		// With ad-based lives disabled the lives counter stays hidden and adsManager is never
		// assigned, so ad methods must not be reached in that setup.
		if (gameClient.GetAdsEnabledLives() == false) {
			sunsBox.SetActive(false);
		} else {
			adsManager = glObj.GetComponent<AdsManager>();
			sunsBox.SetActive(true);
		}

        if (persistent.clientSpecific == true) {
            tutorial.SetClient();
        }
		
		// facebook.
		if (gameClient.GetSocialLinkAndroid() != string.Empty) {
			socialLinkGO.SetActive(true);
		}
		
		// patreon and the rest
		SocialMediaPanelDisableAll();

		string facebookLink = gameClient.GetSocialLink("facebook");
		if (facebookLink != null)
			SocialMediaPanelEnableLinks();

		isUnlockableDemo = gameClient.GetIsUnlockableDemo();

		publishIosId = gameClient.GetIosPublisherId();
		publishAndroidId = gameClient.GetAndroidPublisherId();

		lifeRestoreTimeStart = gameClient.GetLifeRestoreTime(); // restore time
		maxLivesLevel2 = gameClient.GetMaxLivesLevel2(); // max lives in level 2 (2nd tutorial)
		maxLivesLevel2LeveId =  gameClient.GetMaxLivesLevel2LevelId(); // this guy is the id of the level (dorsalio = 1)
		
		// With both purchases and ad lives enabled, the out-of-lives window becomes the variant
		// that also offers purchases, and the purchase icon is shown.
		if (gameClient.GetIAPEnabled() && gameClient.GetAdsEnabledLives()) {
			uiAdsNoChoice = uiAdsNoChoiceIAP;
			iapWorldIcon.SetActive(true);
		}
		
		// lang
		languageManager = SmartLocalization.LanguageManager.Instance;

		if (forceLanguage != string.Empty) {
			net.SendData ("force language: '" + forceLanguage + "'");
			languageManager.ChangeLanguage (forceLanguage);
		} else {
			// The device culture is used when the localization library supports it. The Chinese
			// script variants are mapped to the zh-CHS and zh-CHT codes, and every code is passed
			// through gameClient.FilterLanguage.
			SmartCultureInfo ci = languageManager.GetDeviceCultureIfSupported ();
			if (ci != null) {

				string myLang = ci.languageCode.ToLower ();
				net.SendData ("language supported is: " + myLang);
				
				string specialCaseLang = string.Empty;
				// especially for china, the device info returns either number of simplify,hans or hant but only cn or hk for countries
				if (myLang == "zh_hans" || myLang == "zh-hans") {
					specialCaseLang = "zh-CHS";
				}
				if (myLang == "zh_hant" || myLang == "zh-hant" || myLang == "zh-hant_hk") {
					specialCaseLang = "zh-CHT";
				}
				
				// general handle option for login different for every api
				if (specialCaseLang != string.Empty) {
					net.SendData ("using special: " + specialCaseLang);
					specialCaseLang = gameClient.FilterLanguage (specialCaseLang);
				} else {

					specialCaseLang = gameClient.FilterLanguage (ci.languageCode);
				}
				

				// dorsalio, if china force zh lang but we didnt arrived in normal way anyway at this point we already published the game with dorsalio
				if (gameClient.GetSDK () == "dorsalio" && specialCaseLang == "zh-CHS") {
					SocialMediaPanelEnableText ();
				}

				if (gameClient.GetSDK () == "huawei" || gameClient.GetSDK () == "ly") {
					SocialMediaPanelEnableText ();
				}
				
				// An empty filtered code falls back to the culture object itself.
				if (specialCaseLang == string.Empty) {
					languageManager.ChangeLanguage (ci);
				} else {
					languageManager.ChangeLanguage (specialCaseLang);
				}
			} else {
				// With no supported device culture, the client's default language is used unless
				// the system language is one of the two Chinese variants.
				string chosenLang = gameClient.GetLanguage ();
				if (Application.systemLanguage == SystemLanguage.ChineseSimplified) {
					chosenLang = "zh-CHS";
				} else if (Application.systemLanguage == SystemLanguage.ChineseTraditional) {
					chosenLang = "zh-CHT";
				}
				// dorsalio, if china force zh lang but we didnt arrived in normal way anyway at this point we already published the game with dorsalio
				if (gameClient.GetSDK () == "dorsalio" && chosenLang == "zh-CHS") {
					SocialMediaPanelEnableText ();
				}
				
				if (gameClient.GetSDK () == "huawei" || gameClient.GetSDK () == "ly") {
					SocialMediaPanelEnableText ();
				}
				
				chosenLang = gameClient.FilterLanguage (chosenLang);
				languageManager.ChangeLanguage (chosenLang);
				
			}
		}
		
		// Must run before FixIAPButtonsStates, which reads the purchase fields it loads.
		LoadIAPPrefs();

        // level prefs
		flagCount = PlayerPrefs.GetInt ("FlagCount");

		SetUpgradeDone();

		FixIAPButtonsStates();

		iapBuyButton.Hide();

		// The expanded story must exist before the block pool and the first GetStory call.
		ExpandGameStory(GameStory.gameStoryFull);
		
		// instant load the pool of game blocks
		if(bp == null) {
			bp = Instantiate(poolPrefab);
			bp.name = "BlockPool";
			bp.GetComponent<BlockPool>().InstantLoad();
		}

		blockPool = bp.GetComponent<BlockPool>();
		blockPool.LinkGc(this);
		blockPool.LinkTakeGhostParticle();

		LoadLastLevelStoryId();
	}

	/// <summary>
	/// The free-lives button appears only for the .promo1 bundle and only if that gift was never
	/// claimed.
	/// </summary>
	public void ShowAddFreeSunsButton() {
		if (iapStarterPack10Lives == -1 && gameClient.GetPromo1BundleCode() == ".promo1") {
			iapPromo1GetFreeSuns.SetActive(true);
		}
	}

	/// <summary>
	/// Claims the gift once: the flag is saved before 10 lives are added with force, so the cap
	/// does not limit them. The button is hidden whether or not the gift was granted.
	/// </summary>
	public void AddFreeSuns() {
		if (iapStarterPack10Lives == -1 && gameClient.GetPromo1BundleCode() == ".promo1") {
			iapStarterPack10Lives = 1;
			PlayerPrefs.SetInt("iapStarterPack10Lives", 1);
			BuySuns(10);
			iapPromo1Msg1.ShowDelayed();
		}
		
		iapPromo1GetFreeSuns.SetActive(false);
	}

	/// <summary>
	/// Disables the buttons of purchases already owned. Unlimited lives also hides the lives
	/// counter, the purchase icon and the watch-video button.
	/// </summary>
	void FixIAPButtonsStates() {
		if (iapUserMaxLives != -1) {
			DisableIAPButton("IAP3");
		}
		if (iapRestoreTime != -1) {
			DisableIAPButton("IAP4");
		}
		if (iapUnlimitedLives != -1) {
			sunsBox.SetActive(false);
			iapWorldIcon.SetActive(false);
			videoWatchButton.SetActive(false);
		}

		if (gameClient.GetAdsEnabledRestoreSingleLife() == false) {
			videoWatchButton.SetActive(false);
		}
		
		
	}

	/// <summary>
	/// Repeats each level levelExtends + 1 times so that one array slot is one playable level. For
	/// example, levels with levelExtends 0 and 2 give [A, B, B, B].
	/// </summary>
	void ExpandGameStory(Level[] gs) {
		int len = 0;
		for (int i = 0; i < gs.Length; i++) {
			len += gs[i].levelExtends + 1; // = logical level
		}

		Level[] expanded = new Level[len];
		int index = 0;
		for (int i = 0; i < gs.Length; i++) {
			for (int j = 0; j <= gs[i].levelExtends; j++) {
				expanded[index] = gs[i];
				index++;
			}
		}

		GameStory.gameStory = expanded;
	}

	void Start() {
		
		// Frame rate is left uncapped with vsync off.
		Physics.defaultSolverIterations = 5;

		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = -1;


		// prefs tutorial
		LoadTutorialPrefs();
		
		uiIAPWorld.gameObject.SetActive(false);

		// Initialize the pointers for the UI we are dealing with
		MusicBouttonImage = GameObject.Find("/Canvas/DeleteProgression/Music/ButtonMusic").GetComponent<Image>();
		SoundsBouttonImage = GameObject.Find("/Canvas/DeleteProgression/Sounds/ButtonSounds").GetComponent<Image>();

		ButtonRight = GameObject.Find("/Canvas/DeleteProgression/Replay/ButtonRight").GetComponent<Image>();
		ButtonLeft = GameObject.Find("/Canvas/DeleteProgression/Replay/ButtonLeft").GetComponent<Image>();
		
		// Get all of the UI objects
		OverGO = GameObject.Find("Over");
		OverPause = GameObject.Find("/MainCamera/FollowCamera/OverPause");
		animOverPause = OverPause.GetComponent<Animator>();
		OverPause.SetActive(false);

		CheckpointNumber = GameObject.Find("CheckpointNumber").GetComponent<Text>();
		flagButton = GameObject.Find("FlagButton");

		// Score
		scoreBox = GameObject.Find("Points");
		scoreText = scoreBox.GetComponent<Text>();
					
		// Bounces
		BouncescoreBox = GameObject.Find("Bounces");
		BouncescoreText = BouncescoreBox.GetComponent<Text>();
		BouncescoreBox.SetActive(false);
		
		// Score Animation
		animatorPoints = scoreBox.GetComponent<Animator>();
		animatorBounce = BouncescoreBox.GetComponent<Animator>();

		// iap
		iapPromo1Msg1.SetTextKey("iap_promo1_desc2");

		// Get and set the current level
		if (ForceLevel == -1) {
			userTargetLevel = PlayerPrefs.GetInt("TargetLevel");
			FixMaxUserTargetLevel();
		} else {
			// The forced level is written and read back for this session, and the saved
			// TargetLevel is then set to flagCount.
			PlayerPrefs.SetInt ("TargetLevel", ForceLevel);
			userTargetLevel = PlayerPrefs.GetInt ("TargetLevel", ForceLevel);
			PlayerPrefs.SetInt ("TargetLevel", flagCount);
		}
		
		currentLevel = userTargetLevel;

        // Debug switch: applies the unlimited-lives purchase quietly, without showing the success
        // UI.
        if (forceUnlimitedLives) {
            BuyUnlimitedLivesSuccess(true);
        }

		// Audio Related
		// Setting Audio Manager
		audioplayer = GameObject.Find("AudioPlayer");
		soundManager = (AudioManage)audioplayer.GetComponent(typeof(AudioManage));
		LoadAudioPrefs();
		
		// ... and other objects
		sun = GameObject.Find("CircleSun").GetComponent<Sun> ();
        
		// Tell the block machine how far off screen blocks should be removed
		bm.SetCleanupAuto(mainCamLogic.GetMaxFrustumWidth() / 2f);
		
		// Deletion Button Controls
		DelButton = GameObject.Find("DeleteProgression");
		// Reassigns the watch-video button to the child of the options menu.
		videoWatchButton = DelButton.transform.Find("GainSun").gameObject;
		if (gameClient.GetEnableRating() == false) {
			DelButton.transform.Find("Rate").gameObject.SetActive(false);
		}
		DelButton.transform.Find("Restore").gameObject.SetActive(false);

		// Leaderboards are hidden if either the Google Play flag or the leaderboard flag is off.
		setBehaviorAndroid(); // According to the platform we're running on
		if (gameClient.GetAndroidGp() == false) {
			DelButton.transform.Find("LeaderBoards").gameObject.SetActive(false);
		}
		if (gameClient.GetLeaderboardEnabled() == false) {
			DelButton.transform.Find("LeaderBoards").gameObject.SetActive(false);
		}
		
		DelButton.SetActive(false);
		
		// Montrer le niveau
		CheckpointNumber.text = userTargetLevel.ToString();

        bm.Boot();
		
		RestoreTimeAndLives();

		// Marks the first resetScene so PersistStats does not report leaderboard scores during
		// startup.
		firstPlay = true;
		resetScene();
		firstPlay = false;
		
		// desactive unity time to pause the game
		PauseGame(false);
		
		// Runs for the lifetime of this object and refreshes the purchase icon every 5 seconds.
		StartCoroutine(StatusCheck());
		
		if (gameClient.GetSDK() == "ly") {
			Helpers.InitLYSDK();
		}
	}

	/// <summary>
	/// Credits the time since lastPlayTs plus the time already spent on the current life. With a
	/// start of 180, 60 s left and 400 s away: timed = 400 + 120 = 520, lives = 2, remaining = 160,
	/// so the new countdown is 20 s.
	/// </summary>
	void RestoreTimeAndLives() {
		// start add former time
		float timed = (float)(GetTs() - lastPlayTs) + (lifeRestoreTimeStart - lifeRestoreTimeCurrent);
		float remaining = Mathf.Round(timed % lifeRestoreTimeStart);
        // The float quotient is capped at sbyte.MaxValue and truncated by the cast; IncLives then
        // caps the gain at the current maximum.
        sbyte livesToAdd = (sbyte)Mathf.Min(timed / lifeRestoreTimeStart, sbyte.MaxValue);

        livesToAdd = (sbyte) Mathf.Max(livesToAdd, 0);
        IncLives(livesToAdd, false);
		
		lifeRestoreTimeCurrent = lifeRestoreTimeStart - remaining;
		
		SetLivesText();
		// end
	}
	
	/// <summary>
	/// Looks up a localized string by key in the active language.
	/// </summary>
	public string GetText(string msgKey) {
		return languageManager.GetTextValue(msgKey);
	}
	
	// Load the game with a certain start point
	void LoadStartCheckpoint() {	
		// A negative userTargetLevel keeps the previous currentLevel, and only raises it to 0 if
		// it is negative too.
		if(userTargetLevel >= 0) {
			currentLevel = userTargetLevel;
        }
		else if (currentLevel < 0) {	// If there is a negative, just set to zero
			currentLevel = 0; 	
		}
	}
	
	// Get the index of the current story
	public int GetCurrentStory() {
		return currentStory;
	}
	
	// Level that is being played
	public int GetCurrentLevel() {
		return currentLevel;
	}

	public string GetCurrentLevelTitle() {
		return currentLevel.ToString();
	}

	/// <summary>
	/// Order of precedence: a purchased cap, then the higher cap from level maxLivesLevel2LeveId
	/// on, then the default maxLives.
	/// </summary>
	public sbyte GetCurrentMaxLives() {
		if (iapUserMaxLives >= 0) {
			return (sbyte)iapUserMaxLives;
		}

		if (userTargetLevel >= maxLivesLevel2LeveId) {
			return maxLivesLevel2;
		}

		return maxLives;
	}
	
	public bool IsOnFirstLevel() {
		return flagCount == 0;
	}
	
	public bool IsPremium() {
	    return iapAllLevelsUnlocked == 1;
	}

	public int GetUserTargetLevel() {
		return userTargetLevel;
	}
	
	/// <summary>
	/// Called when a flag is passed. The start level moves up by one and, if it passes flagCount,
	/// the furthest level grows too. lastLevelStoryId is then cleared so a new random story can be
	/// chosen.
	/// </summary>
	public void IncFlagCount() {
		
		flagTouchedCount++;
		// targetlevel
		userTargetLevel++;
		if (userTargetLevel > flagCount){
			flagCount++;
			PlayerPrefs.SetInt ("FlagCount", flagCount);
			lastLevelStoryId = -1;
		}
		
		// (flagTouchedCount + freq) % freq is 0 whenever flagTouchedCount is a multiple of freq;
		// for example, with freq 10 the window opens 8 seconds after the 10th, 20th and later
		// flags.
		if (gameClient.GetEnableRating() && rateDone == 0 && ((flagTouchedCount + rateShowFrequency) % (rateShowFrequency) == 0)) {
			Invoke("ShowRateWindow", 8);
		}
		
		SetFlagCountText();		
		// The TargetLevel write is not followed by Save here; it is flushed by a later save.
		PlayerPrefs.SetInt ("TargetLevel", userTargetLevel);
		
		animatorFlag.Play ("PlusOneflag", -1, 0f);
		
		HideHudElements();
		StartCoroutine(ReplaceBlocks());
	}
	
	/// <summary>
	/// Level-out sequence. It hard-pauses, stops the blocks, the sun's horizontal motion and its
	/// flames, and freezes its physics. It then tweans the sun up to y 60 over 1.5 s and moves the
	/// blocks out from the last flag's root.
	/// </summary>
	IEnumerator ReplaceBlocks() {

		hardPause = true;

        bm.Pause();
		sun.rb.velocity = new Vector2(0f, sun.rb.velocity.y);
        sun.rb.isKinematic = true;
		sun.StopBigFlame();
		sun.StopFlame();

        LeanTween.move(
            sun.gameObject, 
            new Vector3(
		        sun.transform.position.x, 60f, sun.transform.position.z
			),
            1.5f
        ).setEase(LeanTweenType.easeOutQuad);

        bm.MoveOut(lastTouchedFlag.GetParent().GetRootGO().transform.position.x);
        // Invoke uses scaled time, so physics comes back 5 s later unless the game is paused;
        // ResumeAfterLevelChange clears hardPause separately.
        Invoke("ResumeAfterLevelOut", 5);
		yield return null;
	}

	// call back for the movesplit out
	public void ResumeAfterLevelChange() {
		ShowHudElements();
		hardPause = false;
	}

	public bool IsHardPaused() {
		return hardPause;
	}
	
	void ResumeAfterLevelOut() {
		sun.rb.isKinematic = false;
	}
	
	/// <summary>
	/// Applies the ambiance and death-floor height of bm.currentLvlInfo; an envId below 0 keeps the
	/// current ambiance.
	/// </summary>
	public void SetEnvironment() {
		if (bm.currentLvlInfo.envId >= 0) {
			ambianceController.Change(bm.currentLvlInfo.envId);
		}
		
		// using forcereplacement logic, we need to "animate it manually"
		deathFloor.Fix(bm.currentLvlInfo.deathFloorHeight);
	}
	
	public void SetLastTouchedFlag(Flag f) {
		lastTouchedFlag = f;
	}

	public Flag GetLastTouchedFlag() {
		return lastTouchedFlag;
	}
	
	/// <summary>
	/// True when the point's x lies strictly inside the camera's horizontal view, with the
	/// half-width multiplied by scale; only x is tested.
	/// </summary>
	public bool IsVisible(Vector3 point, float scale) {
		Vector2 cameraFrustumSize = mainCamLogic.GetFrustumSize(Mathf.Abs(Camera.main.transform.position.z));
		float xMax = Camera.main.transform.position.x + ((cameraFrustumSize.x / 2f) * scale);
        float xMin = Camera.main.transform.position.x - ((cameraFrustumSize.x / 2f) * scale);

		if (point.x < xMax && point.x > xMin) {
            return true;
        }

        return false;
	}
	
	// Handle Click events
	void Update() {

		// global restoring machine
		if (lifeRestoreTimeCurrent <= 0) {
			sbyte maxLivesForUser = GetCurrentMaxLives();

            if (currentLives < maxLivesForUser) {
                lifeRestoreTimeCurrent = lifeRestoreTimeStart;
				IncLives(1, false);
			}
		} else {
			// Unscaled time keeps the countdown running while Time.timeScale is 0.
			lifeRestoreTimeCurrent -= Time.unscaledDeltaTime; // ingame: restore when not on pause
		}

		// Check for touches and clicks
		if(Input.GetMouseButtonDown(0) && !inputBlocked) { // Mouse Position when the left mouse is clicked
			// Before launch, a click starts the run only if no tutorial timer, modal window or
			// options menu is active and the pointer is not over UI.
			if (!gameon) { // if the game hasn't begun
                // This is the main play button action
                if (
					!tutorial.IsTimerEnabled() && 
					isReady && 
					!showingModalWindow
					&& !DelButton.activeSelf &&
					!EventSystem.current.IsPointerOverGameObject()
				) {
					if (Time.timeScale == 0)
						tutorial.HideBox ();

					tutorial.ShowControls (false);

					gameon = true;
					sun.Launch();

					if (!tutorial.isEnabled)
						ShowHudElements ();
				}
			} else { // if the game has been run already
				// Start Tutorial Sequence
				if (
                        tutorial.isEnabled == true && 
                        tutorial.canHide == true && 
                        !DelButton.activeSelf &&
						!rateWindow.isEnabled() && 
						!showingModalWindow &&
						Time.timeScale == 0
					)
				{
					tutorial.HideBox();
				} else if (focusedWindow != null) {
					StartCoroutine(HideFocusedWindowDelay());
				}
			}
		}

		// Escape opens the quit dialog unless the options menu is already open.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (!DelButton.activeSelf) {		// si pas menu
				uiQuit.Show();
			}
		}
	}

    /// <summary>
    /// Closes the tutorial box and the options menu, and unpauses through deletePlayerPrefsNO.
    /// </summary>
    public void CloseAllWindowsAndResume() {
        tutorial.HideBoxForce();
        deletePlayerPrefsNO();
    }

	public GameObject GetCurrentWindow() {
		return tutorial.currentTextBox;
	}
	
	public IUIBasic GetFocusedWindow() {
		return focusedWindow;
	}

	public void SetFocusedWindow(IUIBasic win) {
		focusedWindow = win;
	}
	
	/// <summary>
	/// Music on/off is read from the button sprite here, while ToggleSounds reads the manager's
	/// SoundOff flag.
	/// </summary>
	public void ToggleMusic() {
		// Change the image
		if (MusicBouttonImage.sprite == OnSound) {
			MusicBouttonImage.sprite = OffSound;
		} else {
			MusicBouttonImage.sprite = OnSound;
		}
		soundManager.MusicToggle();
	}

	public void ToggleSounds() {
		// Change the image
		if(soundManager.SoundOff == false) {
			soundManager.SoundOff = true;
			SoundsBouttonImage.sprite = OffSound;
			soundManager.SetVolumeFeather();
			soundManager.SetVolumeBack();
		} else {
			soundManager.SoundOff = false;
			SoundsBouttonImage.sprite = OnSound;
			soundManager.SetVolumeFeather();
			soundManager.SetVolumeBack();
		}
	}

	
	/// <summary>
	/// Counts the bounce both for this run and in the saved lifetime stats, then refreshes the
	/// display.
	/// </summary>
	public void IncBlockTouchCount() {
		blockTouchCount++;
		Stats.blockTouchCount++;
		ShowBounces();
	}
	
	// Update Block touch count of player
	void PersistStats() {
		
		Stats.Save ();

		if (gameClient.GetLeaderboardEnabled() && firstPlay == false) {
			
			// On the first check ever, the platform is assumed to be supported without asking;
			// later checks ask the Google Play Games platform utilities.
			int alreadyChecked = PlayerPrefs.GetInt("gpgInstallChecked", 0);
			
			bool platformSupported = false;
			
			if (alreadyChecked == 0) {
				PlayerPrefs.SetInt("gpgInstallChecked", 1);
				PlayerPrefs.Save();
				platformSupported = true;
			} else {
				if (GooglePlayGames.OurUtils.PlatformUtils.Supported == true) {
					print("GPG supported.");
					platformSupported = true;
				} else {
					print("GPG NOT supported.");
				}
			}
			
			if (platformSupported == true)
				if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated() == false) {
					Social.localUser.Authenticate(ReportScoreCallback);
				} else {
					ReportScore();
				}
		}
				
	}

	void ReportScoreCallback(bool success) {
		if (success) {
			ReportScore();
		} 
	}

	void ShowLeaderboardCallback(bool success) {
		if (success) {
			Social.ShowLeaderboardUI ();
		} else {
			net.SendData("Showlboard: Failed to authenticate");
		}
	}

	void ReportScore() {
		Social.ReportScore(Stats.blockTouchCount, platformLeaderboardTopBouncers, PersistCallback);
	}
	
	/// <summary>
	/// The flags score is sent only after the bounce score has been reported successfully.
	/// </summary>
	void PersistCallback(bool result)
	{
		if (result) {
 			print ("success!!!");
			Social.ReportScore(flagCount, platformLeaderboardTopFlags, success => {
				print ("top flags success");
			});
		} else {
			print ("fail!!!");
		}
	}

	void ComputeLivesFromTime() {
		
	}

	/// <summary>
	/// Resets the run state and starts a 3.5 s fade. Its completion calls OnSceneReady, which shows
	/// the HUD and checks lives.
	/// </summary>
	public void Restart() {

			ShowBounces();
            blockTouchCount = 0;

			if (soundManager.MusicOff == false)
				soundManager.PlaySound(startsong);

			gameon = false;
			currentKilometer = 0;
			traveledDistance = 0f;
		
			sun.Reset();
            mainCamLogic.InstantTrack();
			
			// Update the Level
			HideHudElements();

			// Fade into Level
			LeanTween
				.color(OverGO, OverStartColor, 3.5f)
				.setOnComplete(OnSceneReady)
				.setEase(LeanTweenType.linear);
			
			PauseGame(false);
			
			// Set Text and Score
			AddPoints(score * -1);
			SetLivesText();
	}
	
	/// <summary>
	/// Makes the scene playable after a fade, but only once the intro is done. The out-of-lives
	/// window can appear here.
	/// </summary>
	void OnSceneReady() {
		if (!introDone)
			return; // first load is delayed
		
		ShowAddFreeSunsButton();
		
		isReady = true;
		
		CheckLives();
		
		
		ShowHudElements();
		OverGO.SetActive(false);
	}

	public bool IsInputBlocked() {
		return inputBlocked;
	}

	public void SetInputBlocked(bool input) {
		inputBlocked = input;
	}
	
	/// <summary>
	/// Blocks input and pauses under the overlay. OnHideBackPause undoes this after the overlay's
	/// closing animation.
	/// </summary>
	public void ShowBackPause() { // iap and settings
		inputBlocked = true;
		
		OverPause.SetActive(true);
		PauseGame(true);
		hardPause = true;
	}

	public void OnShowBackPauseEnd() {
		OnShowBackPause.Invoke(OnShowBackPauseParam);
	}
	
	public void HideBackPause() {
		animOverPause.SetBool("end", true);
	}

	/// <summary>
	/// Realtime wait, so the window still closes while Time.timeScale is 0. The null check covers a
	/// window that was cleared during the wait.
	/// </summary>
	IEnumerator HideFocusedWindowDelay() {
		yield return new WaitForSecondsRealtime(0.3f);
		
		if (focusedWindow != null) {
			focusedWindow.Hide();
		}
	}
	
	/// <summary>
	/// Resets the animator for the next use, then clears the input block and the hard pause. If the
	/// no-connection window is up, HideIAPWorld runs now that input is no longer blocked.
	/// </summary>
	public void OnHideBackPause() {	// anim calls on anim finish
		animOverPause.SetBool("end", false);
		animOverPause.Play("PauseOver", -1);
		OverPause.SetActive(false);

		inputBlocked = false;
		hardPause = false;

		if (uiNoConnection.IsShowing()) {
			HideIAPWorld();
		}
	}

	public void AddTraveled(float dist) {
		traveledDistance += dist;
	}

	public bool IsStart() {
		return currentKilometer == 0;
	}

	public void SetNewCheckPoint() {
		traveledDistance = 0;
	}
	
	public void ResetToNextLevel() {
		traveledDistance = 0;
        currentLevel++;
	}
	
	/// <summary>
	/// Also updates currentKilometer as a side effect, which IsStart reads.
	/// </summary>
	public bool IsCheckPoint() {
		currentKilometer = Mathf.FloorToInt(traveledDistance / kilometerFactor);

		if(currentKilometer >= GameStory.gameStory[currentStory].kmLength) {
			return true;
		}

		return false;
	}

	public float GetDifficulty() {
		return difficulty;
	}

	// Returns the story for the current level, or a random one once the story is over
    public Level GetStory() {
		gameStoryEnded = false;
		for (int i = 0; i < GameStory.gameStory.Length; i++) {
			// Slot i = currentLevel always matches, and an earlier copy of the same level can
			// match first. For example, in [A, B, B, B] level 3 stops at i = 1, so currentStory is
			// the first copy.
			if (currentLevel >= i && currentLevel <= (i + GameStory.gameStory[i].levelExtends)) {
				currentStory = i;
				if (currentStory >= GameStory.gameStory.Length) {
					print ("gamestory is ended");
					gameStoryEnded = true;
				}
				return GameStory.gameStory[i];
			}
		}

		// Past the end, a random story is chosen from index 1 up to the last one (Range excludes
		// the upper bound). At the furthest level it is kept in lastLevelStoryId; on replays it is
		// cached in lastPlayedStoryId until reset.
		gameStoryEnded = true;
		int nextRandomLevel = 0;

		if (IsLastLevel()) {
			if (lastLevelStoryId == -1) {
				nextRandomLevel = UnityEngine.Random.Range(1, GameStory.gameStory.Length);
			} else {
				nextRandomLevel = lastLevelStoryId;
			}
		} else {
			if (lastPlayedStoryId == -1) {
				nextRandomLevel = UnityEngine.Random.Range(1, GameStory.gameStory.Length);
				lastPlayedStoryId = nextRandomLevel;
			} else {
				nextRandomLevel = lastPlayedStoryId;
			}
		}

		if (nextRandomLevel > GameStory.gameStory.Length - 1) {
			nextRandomLevel = GameStory.gameStory.Length - 1;
		}
		
		currentStory = nextRandomLevel;
        return GameStory.gameStory[nextRandomLevel];
    }
	
	/// <summary>
	/// Does nothing while the sun is dead or before the intro. The lives counter appears only with
	/// ad lives and no unlimited purchase.
	/// </summary>
	public void ShowHudElements() {
		if (sun.alive == false || introDone == false)
			return;
		
		flagButton.SetActive(true);
		scoreBox.SetActive(true);
		if (gameClient.GetAdsEnabledLives () && iapUnlimitedLives != 1) {
			sunsBox.SetActive(true);
		} 
		
		if (gameClient.GetStatsBouncesEnabled () == true) {
			BouncescoreBox.SetActive(true);
		}

		if (ShouldShowIAPWorldIcon()) {
			ShowIAPWorldIcon();
		}
	}

	/// <summary>
	/// The purchase icon shows only when every condition holds: no unlimited lives, IAP enabled, a
	/// live sun, a ready scene, no menu, tutorial slide or hard pause, and a level above 0.
	/// </summary>
	public bool ShouldShowIAPWorldIcon() {
		return
			iapUnlimitedLives == -1 &&
			gameClient.GetIAPEnabled() &&
			sun.alive == true &&
			introDone == true &&
			isReady == true &&
			!DelButton.activeSelf &&
			!tutorial.IsCurrentShowingSlide() &&
			!hardPause &&
			userTargetLevel > 0;
	}

	public void HideIAPWorldIcon() {
		iapWorldIcon.SetActive(false);
	}

	public void ShowIAPWorldIcon() {
		iapWorldIcon.SetActive(true);
	}

	public void HideHudElements() {
		flagButton.SetActive(false);
		scoreBox.SetActive(false);
		BouncescoreBox.SetActive(false);
		if (gameClient.GetAdsEnabledLives() == true) {
			sunsBox.SetActive(false);
		}

		if (gameClient.GetStatsBouncesEnabled () == true) {
			BouncescoreBox.SetActive(false);
		}
		
		if (gameClient.GetIAPEnabled()) {
			iapWorldIcon.SetActive(false);
		}
		HideIAPWorldIcon();
	}

	public void HideHudScore() { // black overlay when no level points added
		scoreBox.SetActive(false);
		if (gameClient.GetAdsEnabledLives() == true) {
			sunsBox.SetActive(false);
		}
	}

	/* Menu buttons */
	public void ShowdeletepPrefs() {
		if (btnOptionsEnabled == false || showingModalWindow)
			return;

		soundManager.PauseAllSounds (true);

		if (Time.timeScale == 0) {
			tutorial.HideBoxForce ();	// skip tutorial
		}
		
		HideHudElements ();			// skip HUD
		DelButton.SetActive(true);
		
		selectUserTargetLevel = userTargetLevel; // this is so user have to press save to apply target
		
		HideSocialMediaPanel ();
		HidecmgeMap ();
		
		// Arrow colors follow the picker position: both gray with no progress, only left gray at
		// 0, only right gray at flagCount, and both active in between.
		if (selectUserTargetLevel == 0 && flagCount == 0) { 	// i.e niveau 0 et start
			ButtonRight.color = GrayArrowColor;
			ButtonLeft.color = GrayArrowColor;
		} else if (selectUserTargetLevel > 0 && selectUserTargetLevel < flagCount) { 	// level entre 0 et start
			ButtonRight.color = ActiveArrowColor;
			ButtonLeft.color = ActiveArrowColor;
		} else if (selectUserTargetLevel == 0 && flagCount > 0) {
			ButtonRight.color = ActiveArrowColor;
			ButtonLeft.color = GrayArrowColor;
		} else {
			ButtonRight.color = GrayArrowColor;
			ButtonLeft.color = ActiveArrowColor;
		}
		
		CheckpointNumber.text = selectUserTargetLevel.ToString ();
		
		PauseGame (true);
	}

	void EnableTutorial() {
		tutorial.isEnabled = true;
		tutorial.HideBox();
	}

	void DisableTutorial () {
		tutorial = null;
		PlayerPrefs.SetInt("TutorialEnabled", 0);
	}

	public bool IsTutorialEnabled() {
		return tutorial != null;
	}

	/// <summary>
	/// Shows lives as "current/cap", for example "2/3".
	/// </summary>
	void SetLivesText() {
		sunsText.text = currentLives.ToString() + "/" + GetCurrentMaxLives();
    }

	/// <summary>
	/// Shows "start/furthest" when replaying, for example "3/5", only the count at the frontier,
	/// and "level/(length - 1)" once the fixed story has ended.
	/// </summary>
	void SetFlagCountText() {
		string flagCountStr = flagCount.ToString();
		string levelStr = flagCount.ToString();
		if (userTargetLevel != flagCount) {
			levelStr = userTargetLevel.ToString();
		}
		if (gameStoryEnded) {
			flagText.text = levelStr + "/" + ( GameStory.gameStory.Length - 1);
		} else if (userTargetLevel != flagCount) {
			flagText.text = userTargetLevel.ToString() + "/" + flagCountStr;
		} else {
			flagText.text = flagCountStr;
		}
	}
	
	public void SetFlagCount(int fCount) {
		flagText.text = fCount.ToString();
		flagCount = fCount;
	}
	
	/* Clear saved data */
	/* NO RESET ON IAP */
	public void deletePlayerPrefs() {
		print ("DELETE player prefs");
		net.SendData ("DELETE PLAYER PREFS!");
		PlayerPrefs.DeleteKey ("TargetLevel");
		PlayerPrefs.DeleteKey ("LastLevelStoryId");
		PlayerPrefs.DeleteKey ("LastPlayedStoryId");
		PlayerPrefs.DeleteKey ("rateDone");
		PlayerPrefs.DeleteKey ("flagTouchedCount");
		PlayerPrefs.DeleteKey ("TutorialEnabled");
		PlayerPrefs.DeleteKey ("FlagCount");
		PlayerPrefs.DeleteKey ("tuto_birdControlDone");
		PlayerPrefs.DeleteKey ("tuto_powerFlameDone");
		PlayerPrefs.Save ();

		Stats.Delete ();
		Stats.blockTouchCount = 0;
		ShowBounces ();
		
		rateDone = 0;
		flagTouchedCount = 0;
		userTargetLevel = 0;

		lastLevelStoryId = -1;
		lastPlayedStoryId = -1;
		
		SetFlagCount (0);
		soundManager.PlayButtonSound ();
		Globals.firstLaunch = true;
		
		DelButton.SetActive (false);
		PauseGame(true);
		reloadScene (0);
	}
	
	/// <summary>
	/// Making the rate window the focused window lets a click during play close it.
	/// </summary>
	public void ShowRateWindow() {
		focusedWindow = rateWindow;
		rateWindow.Show();
	}
	
	public void ShowBuySuccess() {
		iapBuySuccess.Show();
		soundManager.PlayGameSound(soundManager.LevelChange[3], true);
	} 

	public void ShowNoRestore() {
		iapNoRestore.Show();
	}
	
	public void ShowAdsLoading() {
		   print ("show ads loading hide");
		uiAdsYesNo.Hide();
		uiAdsNoChoice.Hide();
		uiAdsLoading.Show ();
	}

	public void ShowAdsYesNoDelayed() {
		uiAdsYesNo.SetReady();
		uiAdsYesNo.ShowDelayed ();
		uiAdsLoading.Hide ();
	}
	
	public void ShowAdsYesNo() {
		uiAdsYesNo.SetReady();
		uiAdsYesNo.Show ();
		uiAdsLoading.Hide ();
	}

	public void HideAdsYesNoConfirm() {
		uiAdsYesNo.OnCloseCallback = adsManager.UnqueueVideo;
		uiAdsYesNo.ConfirmAndHide();
	}

	public void HideAdsYesNoCancel() {
		uiAdsYesNo.Hide();
	}

	public void HideAdsLoading() {
		uiAdsLoading.Hide ();
	}

	public void HideIAPWorld() {
		if (uiIAPWorld != null && inputBlocked != true) {
			uiIAPWorld.Hide();
		}
	}
	
	public void HideIAPWorldNoUnpause() {
		if (uiIAPWorld != null && inputBlocked != true) {
			uiIAPWorld.Hide();
		}
	}
	
	/// <summary>
	/// Wires the yes/no dialog: confirming shows the ad, a missing connection opens the
	/// no-connection window, and closing that window brings the dialog back.
	/// </summary>
	public void ShowVideoForCheckpoint() {
		adsManager.OnCannotShowCallback = ShowNoConnection;
		uiAdsYesNo.OnConfirmCallback = adsManager.Show;
		uiAdsYesNo.OnStatusChangeCallback = IsConnected;

		uiNoConnection.OnCloseCallback = ShowAdsYesNo;
		
		ShowAdsYesNoDelayed();

		soundManager.PlayRandomSound();
	}
	
	/// <summary>
	/// When the ad network is reachable, the reward is either a full refill or one life, depending
	/// on the client setting, and the menu is closed. Otherwise the no-connection window opens and
	/// CheckLives runs when it closes.
	/// </summary>
	public void ShowVideo() {
		
		if (adsManager.IsConnected()) {
            if (gameClient.GetAdsRewardRestoresMaxLives()) {
                adsManager.OnCompleteCallback = ResetLivesAndClose;
            } else {
                adsManager.OnCompleteCallback = AddLifeAndClose;
            }
			adsManager.Show("Add_sun");
			deletePlayerPrefsNO();
		} else {
			uiAdsYesNo.OnCloseCallback = adsManager.UnqueueVideo;
			uiNoConnection.OnCloseCallback = CheckLives;
			ShowNoConnection();
		}
	}

	/// <summary>
	/// Closes both ad windows and the options menu, then pauses under the no-connection window.
	/// </summary>
	public void ShowNoConnection() {
		SetBlockPause(true);
		
		uiNoConnection.Show();
		uiAdsYesNo.Hide();

		uiAdsNoChoice.Hide ();
		
		deletePlayerPrefsNO();
		PauseGame(true);
	}
	
	public void HideQuit() {
		uiQuit.Hide();
	}
	
	public void ConfirmQuit() {
		uiQuit.Confirm();
	}
	
	public void SetBlockPause(bool block) {
		blockPause = block;
	}

	public bool GetBlockPause() {
		return blockPause;
	}

	
	/// <summary>
	/// Like ShowVideo but without the connection check; a failure goes to ShowNoConnection, and the
	/// no-connection window gets no close action.
	/// </summary>
	public void ShowVideoNoClose() {
		
        if (gameClient.GetAdsRewardRestoresMaxLives()) {
           adsManager.OnCompleteCallback = ResetLivesAndClose;
        } else {
            adsManager.OnCompleteCallback = AddLifeAndClose;
        }
		uiNoConnection.OnCloseCallback = null;

		adsManager.OnCannotShowCallback = ShowNoConnection;

        adsManager.Show("Add_sun");		
	}
	
	/// <summary>
	/// Shown when lives run out. It uses the same reward choice as ShowVideo, and IsConnected
	/// drives its status.
	/// </summary>
	public void ShowAdsNoChoice() {
        if (gameClient.GetAdsRewardRestoresMaxLives()) {
            adsManager.OnCompleteCallback = ResetLivesAndClose;
        } else {
            adsManager.OnCompleteCallback = AddLifeAndClose;
        }
		uiAdsNoChoice.OnConfirmCallback = adsManager.Show;
		uiAdsNoChoice.OnStatusChangeCallback = IsConnected;

		uiAdsNoChoice.Show();
	}

	/// <summary>
	/// Invoke uses scaled time, so the popup waits while the game is paused.
	/// </summary>
	public void ShowIAPLevelsPopupDelayed() {
		Invoke("ShowIAPLevelsPopup", 2);
	}

	public void ShowIAPLevelsPopup() {
		focusedWindow = iapLevelsWindow;
		iapLevelsWindow.ShowPopup();
	}
	
	public void ShowIAPLevelsWindow() {
		iapLevelsWindow.ShowMenu();
	}

	public void ShowIAPWorldWindow() {
		uiAdsNoChoice.Hide();
		uiIAPWorld.SetModal(false);
		uiIAPWorld.Show();
	}
	
	public void OpenSocialLink() {
		Application.OpenURL (gameClient.GetSocialLinkAndroid());
	}

	IEnumerator RateGameDelayed() {
		yield return new WaitForSecondsRealtime(0.3f);
		RateGame();
	}
	
	/// <summary>
	/// The reminder is turned off before the store opens, so it will not come back.
	/// </summary>
	public void RateGame() {
		TurnoffRatingReminder();
		
		Application.OpenURL("market://details?id=" + publishAndroidId);
	}

	public void QuitGame() {
		uiQuit.Confirm();
	}
	
	public void OpenSiteSocialLink(string site) {
		
		Application.OpenURL (gameClient.GetSocialLink(site));
	}
	
	public void ShowHighScores ()
	{
		Debug.Log ("Show highscores.");

		if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated() == false) {
			Social.localUser.Authenticate(ShowLeaderboardCallback);
		} else {
			ShowLeaderboardCallback(true);
		}
		
	}
	
	public void ShowAchievements ()
	{
		Debug.Log ("Show achivements.");
		Social.ShowAchievementsUI();
	}
	
	public void SubmitScore ()
	{
		long score = 12345L;
		Social.ReportScore(score, "yourLeaderboardIDinQuotes", SocialManager.HighScoreCheck);
	}
	
	
	// Check if the player still has lives left
	public void CheckLives() {
			// Zero or fewer lives leads to OnOutOfLives.
			if(currentLives <= 0) {
				OnOutOfLives();
			}
	}

	// Reset current scene, the name is missleading
	void resetScene() {
		PersistStats();
		ResetPowers();
		sun.alive = true;

		tutorial.HideBoxForce();
		// Start Tutorial if target level is 0
		if (userTargetLevel == 0) {

			tutorial.Reset();

			EnableTutorial();
		} else {
			tutorial.isEnabled = false;
		}

		// Get the current Level
		LoadStartCheckpoint();

		// Resetting the Bird
		Restart();

		// BlockMachine
		bm.ClearAll();
		bm.Reset(); 
        
		mainCamLogic.InstantTrack();
		
		SetFlagCountText();
		
		// only execute the following at game launch, not resetscene
		if (Globals.firstLaunch) {
			
			tutorial.ShowIntro();
			
			Globals.firstLaunch = false;
			
			// amb
			ambianceController.ChangeInstant(bm.currentLvlInfo.envId);
			
			// also the death floor
			deathFloor.InstantFix(bm.currentLvlInfo.deathFloorHeight);
		} else { // amb
			ambianceController.Change(bm.currentLvlInfo.envId);
			
			// also the death floor
			deathFloor.Fix(bm.currentLvlInfo.deathFloorHeight);
		}
	}
	
	/// <summary>
	/// Turns off any active powers and their sounds so that none carry into the new run.
	/// </summary>
	void ResetPowers() {
		if (sun.BackReserveOn == true) {
			sun.BackReserveOn = false;
		}
		
		if (sun.BackOn == true) {
			sun.resetBack ();
		}
		
		if (sun.FeatherOn) {			// Reset Feather Power
			sun.StopFeather();
			soundManager.StopFeather();
		}
	}

	/// <summary>
	/// Stores the countdown, the current timestamp and the lives together, so that the next
	/// RestoreTimeAndLives measures from this moment.
	/// </summary>
	void SaveLives()
  	{
		PlayerPrefs.SetFloat("lifeRestoreTimeCurrent", lifeRestoreTimeCurrent);
		PlayerPrefs.SetString("lastPlayTs", GetTs().ToString("R"));
		PlayerPrefs.SetInt("lives", currentLives);
		if (pPrefsBufferOn == false)
			PlayerPrefs.Save ();
    }

	/// <summary>
	/// Refills to the current cap and saves at once.
	/// </summary>
	void ResetLives() {
		print ("Resetting lives");
		currentLives = GetCurrentMaxLives();
		SaveLives();
		SetLivesText();
	}

	void DisableIAPButton(string id) {
		uiIAPWorld.transform.Find(id).GetComponent<Button>().interactable = false;
	}

	/// <summary>
	/// Only the ly SDK has a purchase path here; the result comes back through LYOnPayResult.
	/// </summary>
	public void BuyFullVersion() {
		if (gameClient.GetSDK() == "ly") {
			Helpers.PayLYSDK();
		}
	}

	public void BuySunsSuccess(int amount) {
		ShowBuySuccess();
		HideBackPause();
		
		BuySuns(amount);
		HideIAPWorld();
	}

	public void BuySuns(int amount) {
		IncLives((sbyte)amount, true);
		SaveLives();
	}
	
	/// <summary>
	/// Sets the purchased life cap. In quiet mode, used when restoring a purchase, the success UI,
	/// the refill and the closing of the window are all skipped.
	/// </summary>
	public void BuyMaxLivesSuccess(int max, bool quiet) {
		if (!quiet) {
			ShowBuySuccess();
			HideBackPause();
		}
		
		PlayerPrefs.SetInt("iapUserMaxLives", max);

		DisableIAPButton("IAP3");
		iapUserMaxLives = max;
		PlayerPrefs.Save();

		if (!quiet && currentLives < GetCurrentMaxLives()) {
			ResetLives();
		}
		SetLivesText();
		FixIAPButtonsStates();
		if (!quiet)
			HideIAPWorld();
	}

	/// <summary>
	/// Lowers the restore time. A countdown longer than the new time is shortened; for example, 150
	/// s left with a new time of 60 becomes 60.
	/// </summary>
	public void BuyRestoreTimeSuccess(float rTime, bool quiet) {
		if (!quiet) {
			ShowBuySuccess();
			HideBackPause();
		}

		PlayerPrefs.SetFloat("iapRestoreTime", rTime);

		DisableIAPButton("IAP4");
		iapRestoreTime = rTime;
		lifeRestoreTimeStart = rTime;
		
		if (lifeRestoreTimeCurrent > rTime) {
			lifeRestoreTimeCurrent = rTime;
		}
		
		PlayerPrefs.Save();
		if (!quiet && currentLives < GetCurrentMaxLives()) {
			ResetLives();
		}
		FixIAPButtonsStates();

		if (!quiet) {
			HideIAPWorld();
		}
	}

	/// <summary>
	/// Sets the unlimited flag and hides the lives counter; OnOutOfLives checks this flag and no
	/// longer opens the ad window.
	/// </summary>
	public void BuyUnlimitedLivesSuccess(bool quiet) {
		if (!quiet) {
			ShowBuySuccess();
			HideBackPause();
		}

		DisableIAPButton("IAP5");

		PlayerPrefs.SetInt("iapUnlimitedLives", 1);
		
		// max lives to max int can overflow
		iapUnlimitedLives = 1;

		sunsBox.SetActive(false);

		PlayerPrefs.Save();
		FixIAPButtonsStates();
		if (!quiet)
			HideIAPWorld();
	}

	public void ClearIAPMaxLives() {
		PlayerPrefs.SetInt("iapUserMaxLives", -1);
		iapUserMaxLives = -1;
		PlayerPrefs.Save();
	}

	public void ClearIAPRestoreTime() {
		PlayerPrefs.SetFloat("iapRestoreTime", -1);
		iapRestoreTime = -1;
		PlayerPrefs.Save();
	}

	public void ClearIAPUnlimitedLives() {
		PlayerPrefs.SetInt("iapUnlimitedLives", -1);
		// max lives to max int can overflow
		iapUnlimitedLives = -1;
		PlayerPrefs.Save();
	}

	/// <summary>
	/// With force false, the gain is limited to the room below the cap and never goes negative:
	/// with cap 3, 2 lives and an amount of 5, one life is added. Force true, used for purchases,
	/// can go past the cap up to sbyte.MaxValue.
	/// </summary>
	public void IncLives(sbyte amount, bool force) {
		if (gameClient.GetAdsEnabledLives()==false) {
			return;
		}

        if (force == false) {
			amount = (sbyte)Mathf.Min(GetCurrentMaxLives() - currentLives, amount);
			amount = (sbyte)Mathf.Max(amount, 0);
		}
		currentLives = (sbyte)Mathf.Min(currentLives + amount, sbyte.MaxValue);
		
		if (currentLives > 0) {
			uiAdsNoChoice.Hide();
		}
		
		SaveLives();
		SetLivesText();
	}

	/// <summary>
	/// Every lost life restarts the full regeneration countdown. Lives never go below 0.
	/// </summary>
	public void DecLives() {
		if (gameClient.GetAdsEnabledLives() == false) {
			return;
		}

		lifeRestoreTimeCurrent = lifeRestoreTimeStart;

		if (currentLives > 0) {
			currentLives--;
		}
		
		SaveLives();
		SetLivesText();
	}
	
	void AddLifeAndClose() {
        print("inclives: addlifeandclose");
		IncLives(1, false);
	}

	void ResetLivesAndClose() {
		ResetLives();
		uiAdsNoChoice.Hide();
	}
	
	/// <summary>
	/// The ad offer appears only when lives come from ads and unlimited lives were not bought.
	/// </summary>
	void OnOutOfLives() {
		if (gameClient.GetAdsEnabledLives() == true && iapUnlimitedLives == -1) {
			ShowAdsNoChoice();
		}
	}

	/// <summary>
	/// Hides the HUD, stops the sun and blocks, and fades the overlay to the end color. The
	/// estimated-time tween keeps advancing even with Time.timeScale at 0, and its completion calls
	/// resetScene.
	/// </summary>
	public void reloadScene(float delay) {
		HideHudElements();
		isReady = false;

		sun.BeforeSceneSwitch();
		bm.Pause();

		LeanTween
			.color(OverGO, OverEndColor, 2f)
			.setDelay(delay)
			.setOnComplete(resetScene)
			.setUseEstimatedTime(true);

		OverGO.SetActive(true);
	}

	/// <summary>
	/// Closes the options menu without deleting anything, unpauses, restores the HUD and resumes
	/// sounds; other close paths reuse it.
	/// </summary>
	public void deletePlayerPrefsNO() {
		DelButton.SetActive(false);
		HideSocialMediaPanel ();
		HidecmgeMap ();
		PauseGame (false);
		
		ShowHudElements ();
		soundManager.PauseAllSounds (false);
	}
	
	// CONTROLS PART, yeah i know
	public void ShowControlButton()
	{
		if (!controlButtonOB.activeSelf) { 
			controlButton.Enable();
			soundManager.PlayShowControl();
		}
	}

	public void HideControlButton()
	{
		
		if (controlButtonOB.activeSelf) { 
			controlButton.Disable();
		}
	}
	
	/// <summary>
	/// Social media panel presets that switch the Face, Insta, Twit and ChinaMainLand children on
	/// or off.
	/// </summary>
	void SocialMediaPanelDisableAll() {
		SocialMediaPanel.transform.Find("Face").gameObject.SetActive(false);
		SocialMediaPanel.transform.Find("Insta").gameObject.SetActive(false);
		SocialMediaPanel.transform.Find("Twit").gameObject.SetActive(false);
		SocialMediaPanel.transform.Find("ChinaMainLand").gameObject.SetActive(false);
	}


	
	void SocialMediaPanelWithText() {
		SocialMediaPanel.transform.Find("Face").gameObject.SetActive(false);
		SocialMediaPanel.transform.Find("Insta").gameObject.SetActive(false);
		SocialMediaPanel.transform.Find("Twit").gameObject.SetActive(false);
		SocialMediaPanel.transform.Find("ChinaMainLand").gameObject.SetActive(true);
	}

	void SocialMediaPanelEnableLinks() {
		SocialMediaPanel.transform.Find("Face").gameObject.SetActive(true);
		SocialMediaPanel.transform.Find("Insta").gameObject.SetActive(true);
		SocialMediaPanel.transform.Find("Twit").gameObject.SetActive(true);
	}
	
	void SocialMediaPanelWithLinks() {
		SocialMediaPanel.transform.Find("Face").gameObject.SetActive(true);
		SocialMediaPanel.transform.Find("Insta").gameObject.SetActive(true);
		SocialMediaPanel.transform.Find("Twit").gameObject.SetActive(true);
		SocialMediaPanel.transform.Find("ChinaMainLand").gameObject.SetActive(false);
	}
		
	void SocialMediaPanelWithTextAndLinks() {
		SocialMediaPanel.transform.Find("Face").gameObject.SetActive(true);
		SocialMediaPanel.transform.Find("Insta").gameObject.SetActive(true);
		SocialMediaPanel.transform.Find("Twit").gameObject.SetActive(true);
		SocialMediaPanel.transform.Find("ChinaMainLand").gameObject.SetActive(true);
	}
	
	void SocialMediaPanelEnableText() {
		SocialMediaPanel.transform.Find("ChinaMainLand").gameObject.SetActive(true);
	}

	public void ShowSocialMediaPanel()
	{		
		SocialMediaPanel.SetActive(true);
		HidecmgeMap ();
	}

	public void HideSocialMediaPanel()
	{
		SocialMediaPanel.SetActive(false);
	}
		
	public void ShowcmgeMap() {
		dorsalioMap.SetActive(true);
	}
	
	public void HidecmgeMap() {
		dorsalioMap.SetActive(false);
	}
	
	/// <summary>
	/// Applies the level picked in the menu. Clearing lastPlayedStoryId lets a new random story be
	/// chosen, and the scene then reloads from that level.
	/// </summary>
	public void SaveTargetLevel()
	{
		ResetLastPlayed();
		userTargetLevel = selectUserTargetLevel;
		DelButton.SetActive(false);
		PlayerPrefs.SetInt("TargetLevel", userTargetLevel);
		PauseGame(true);

		soundManager.PlayButtonSound ();
		reloadScene (0); // Fire the event
	}

	/// <summary>
	/// Moves the picker by the given step and clamps it to 0..flagCount. The click sound plays only
	/// if the unclamped value is in range. With no progress at all, the picker stays at 0 with both
	/// arrows gray.
	/// </summary>
	public void ChangeTargetLevel(int CheckpointINC) // Just for the Checkpoint arrows
	{ // WE ONLY CHANGE ARROWS DISPLAY
		selectUserTargetLevel += CheckpointINC;
		if(selectUserTargetLevel >= 0 && selectUserTargetLevel <= flagCount) {
			soundManager.PlayButtonSound();
		} 

		if (flagCount == 0) {	// Cas magique: 
			ButtonRight.color = GrayArrowColor;
			ButtonLeft.color = GrayArrowColor ;
			// tutoriel qui termine automatiquement quand on joue le premier drapeau
			selectUserTargetLevel = 0;
			CheckpointNumber.text = selectUserTargetLevel.ToString();
			return;
		}

		if (selectUserTargetLevel <= 0) { 
			selectUserTargetLevel = 0;
			ButtonRight.color = ActiveArrowColor;
			ButtonLeft.color = GrayArrowColor ;
			CheckpointNumber.text = selectUserTargetLevel.ToString();
			return;
		}

		if (selectUserTargetLevel >= flagCount) { 			// i.e si pas depasse le dernier niveau atteint
			ButtonRight.color = GrayArrowColor;
			ButtonLeft.color = ActiveArrowColor ;
			selectUserTargetLevel = flagCount;
			CheckpointNumber.text = selectUserTargetLevel.ToString();
			return;
		}

		if (selectUserTargetLevel > 0 && selectUserTargetLevel < flagCount) { // i.e niveau 0 et start
			
			ButtonLeft.color = ActiveArrowColor;
			ButtonRight.color = ActiveArrowColor;
			CheckpointNumber.text = selectUserTargetLevel.ToString();
			return;
		}
	}
	
	
	public void TakeScreenshot()
	{
		deletePlayerPrefsNO();
		Application.CaptureScreenshot ("sunPolisScreenshot.png");
	}
	
	/// <summary>
	/// Skip chance rises with difficulty and is clamped to 0..chanceSkipBlockMax: with 0.2, a
	/// difficulty of 15 gives 0.2 + 0.3 = 0.5.
	/// </summary>
	public float GetSkipBlockDifficulty() { // every 100 units
        float result = Mathf.Clamp(chanceSkipBlock + (difficulty/50f), 0f, chanceSkipBlockMax);
        return result;
    }
	
	/// <summary>
	/// Also reports the score as the ghost count for the two stats milestones.
	/// </summary>
	public void AddPoints(int point) {
		score = score + point;
		
		Stats.ghostCount = score;
		Stats.Report25Ghost();
		Stats.Report50Ghost();
		
		scoreText.text = score.ToString();
		animatorPoints.Play("PlusOnePoint", -1, 0f);
	}
	
	public void CloseDorsalioDemoPubs() {
		dorsalioDemoPubs.SetActive(false);
		dorsalioDemoPubs.transform.GetChild(0).gameObject.SetActive(false);
		dorsalioDemoPubs.transform.GetChild(1).gameObject.SetActive(false);
		dorsalioDemoPubs.transform.GetChild(2).gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows one of the first three children at random (Range(0, 3) gives 0, 1 or 2);
	/// CloseDorsalioDemoPubs hides all three again.
	/// </summary>
	public void ShowDorsalioDemoPubs()
	{
		dorsalioDemoPubs.SetActive(true);
		int whichPub = UnityEngine.Random.Range(0, 3);
		dorsalioDemoPubs.transform.GetChild(whichPub).gameObject.SetActive(true);
	}


	public void ShowBounces()	//  Display the number of bounces for post level report (All till Restart)
	{
		TotalBounce = Stats.blockTouchCount;
		BouncescoreText.text = TotalBounce.ToString();
		animatorBounce.Play("BounceNumberAnim", -1, 0f);
	}

	public bool GameIsPaused() {
		return Time.timeScale == 0f;
	}
	
	public void SetModal(bool state) {
		showingModalWindow = state;
	}
	
	/// <summary>
	/// Pausing sets timeScale to 0 and pauses sounds, including those of active powers. Unpausing
	/// restores timeScale 1 and resumes each power sound; the BACK sound resumes only when the sun
	/// is not controlled.
	/// </summary>
	public void PauseGame(bool state) {
		if (state) {
			// gamepause on
			Time.timeScale = 0;
			soundManager.StopBirdCall ();
			soundManager.Stopflame ();
			soundManager.PauseSound (soundManager.SunPowerFlameAS);
			soundManager.PauseSound (soundManager.WaterAS);

			if (sun.FeatherOn == true) {
				soundManager.PauseFeather (true);
			}



			if (sun.BackOn == true) {
				soundManager.PauseBACK (true);
			}
			
			if (sun.controlled) {
				soundManager.PauseControl (true);
			}
		} else {
			// gamepause off
			Time.timeScale = 1;
			if (sun.BackOn == true && sun.controlled == false) {				// Play black hole sound
				soundManager.PauseBACK (false);
			}
			
			if (sun.controlled) {
				soundManager.PauseControl(false);
			}

			if (sun.FeatherOn == true) {
				soundManager.PauseFeather (false);
			}
			

			soundManager.PauseAllSounds (false);
		}
	}
	
	/// <summary>
	/// Ads count as reachable only when ad lives are enabled, which also guarantees that adsManager
	/// was assigned in Awake.
	/// </summary>
	bool IsConnected() {
		if (gameClient.GetAdsEnabledLives() && adsManager.IsConnected()) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// The loop never ends on its own and uses realtime waits, so the icon state is corrected even
	/// while paused.
	/// </summary>
	IEnumerator StatusCheck() {
		// check the world icon state every few seconds
		while (true) {
			yield return new WaitForSecondsRealtime(5);
			
			if (ShouldShowIAPWorldIcon()) {
				ShowIAPWorldIcon();
			} else {
				HideIAPWorldIcon();
			}
		}
	}
}
