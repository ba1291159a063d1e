// Stands in for the Google Play Games plugin: configuration and activation are logged; sign-in is UnityEngine.Social's local player.
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
	public struct PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration();
			}
		}
	}
}

namespace GooglePlayGames.OurUtils
{
	public static class PlatformUtils
	{
		// The plugin runs on the (Android) device the game is built for.
		public static bool Supported
		{
			get { return true; }
		}
	}
}

namespace GooglePlayGames
{
	using GooglePlayGames.BasicApi;

	public class PlayGamesPlatform
	{
		static PlayGamesPlatform instance;

		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Instance
		{
			get {
				if (instance == null) {
					instance = new PlayGamesPlatform();
				}
				return instance;
			}
		}

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			Debug.Log("Play Games: initialized");
		}

		// Makes Play Games the social platform: from now on the local player can sign in through Social.localUser.
		public static PlayGamesPlatform Activate()
		{
			Debug.Log("Play Games: activated");
			return Instance;
		}

		public bool IsAuthenticated()
		{
			return Social.localUser.authenticated;
		}
	}
}
