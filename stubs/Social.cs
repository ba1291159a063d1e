// Stands in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): a local player signs in; scores and achievements are kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface IAchievement
	{
	}
}

namespace UnityEngine
{
	public static class Social
	{
		static LocalPlayer player;
		static Dictionary<string, long> bestScores;
		static Dictionary<string, double> achievements;

		public static ILocalUser localUser
		{
			get {
				if (player == null) {
					player = new LocalPlayer();
				}
				return player;
			}
		}

		// Keeps the best score of each board; nothing is kept unless the local player has signed in.
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!localUser.authenticated) {
				callback(false);
				return;
			}
			if (bestScores == null) {
				bestScores = new Dictionary<string, long>();
			}
			long best;
			if (!bestScores.TryGetValue(board, out best) || score > best) {
				bestScores[board] = score;
			}
			Debug.Log("Social: score " + score + " reported to " + board);
			callback(true);
		}

		public static void ReportProgress(string achievementId, double progress, Action<bool> callback)
		{
			if (!localUser.authenticated) {
				callback(false);
				return;
			}
			if (achievements == null) {
				achievements = new Dictionary<string, double>();
			}
			achievements[achievementId] = progress;
			Debug.Log("Social: achievement " + achievementId + " at " + progress + "%");
			callback(true);
		}

		/// <summary>
		/// Unity opens the active social platform's leaderboard screen here, but this stub only
		/// logs each board's best score, or "no scores" if none was reported since sign-in.
		/// ShowAchievementsUI below likewise only logs progress instead of showing a screen.
		/// </summary>
		public static void ShowLeaderboardUI()
		{
			if (bestScores == null || bestScores.Count == 0) {
				Debug.Log("Leaderboard: no scores");
				return;
			}
			foreach (KeyValuePair<string, long> pair in bestScores) {
				Debug.Log("Leaderboard " + pair.Key + ": " + pair.Value);
			}
		}

		public static void ShowAchievementsUI()
		{
			if (achievements == null || achievements.Count == 0) {
				Debug.Log("Achievements: none");
				return;
			}
			foreach (KeyValuePair<string, double> pair in achievements) {
				Debug.Log("Achievement " + pair.Key + ": " + pair.Value + "%");
			}
		}

		// The device's player: signs in, unless the device is offline.
		class LocalPlayer : ILocalUser
		{
			bool signedIn;

			public bool authenticated
			{
				get { return signedIn; }
			}

			public void Authenticate(Action<bool> callback)
			{
				signedIn = Application.internetReachability != NetworkReachability.NotReachable;
				Debug.Log(signedIn ? "Social: local player signed in" : "Social: sign-in failed, no connection");
				callback(signedIn);
			}
		}
	}
}
