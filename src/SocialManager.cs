/*
 * Sets up Google Play Games as the active social platform when the game client reports
 * leaderboards enabled, and holds callbacks for authentication, achievement loading and score
 * submission. Awake finds the GameController before Start reads its gameClient.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class SocialManager : MonoBehaviour {

	GameController gc;

	void Start(){
		if (!gc.gameClient.GetLeaderboardEnabled ()) {
			// Disabling the component stops its later frame updates but not the rest of Start; the
			// second check is what skips the Play Games setup.
			enabled = false;
			}

		if (gc.gameClient.GetLeaderboardEnabled ()) {
			PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
			PlayGamesPlatform.InitializeInstance(config);
			PlayGamesPlatform.DebugLogEnabled = true;
			PlayGamesPlatform.Activate();
		}
	}

	void Awake () {
		gc = GameObject.Find ("GameController").GetComponent<GameController> ();
	}
	
	void ProcessAuthentication (bool success) {
		if (success) {
			gc.net.SendData("Authenticated, checking achievements");
		} else {
			Debug.Log ("Failed to authenticate");
			gc.net.SendData("FAiled to authenticate.");
		}
	}

	void ProcessLoadedAchievements(IAchievement[] achievements)
	{
		if (achievements.Length == 0)
			Debug.Log ("Error: no achievements found");
		else
			Debug.Log ("Got " + achievements.Length + " achievements");
		
		// Reports Achievement01 at 100 whatever number of achievements was loaded.
		Social.ReportProgress("Achievement01", 100.0, (bool result) => {
			if (result) {
				Debug.Log("Successfully reported achievement progress");
			} else {
				Debug.Log("Failed to report achievement");
			}
		});
	}

	public static void HighScoreCheck (bool result){
		if (result) {
			Debug.Log ("score submission successful");
		} else {
			Debug.Log ("score submission failed");
		}
	}
}
