using UnityEngine;
using System.Collections;

/// <summary>
/// The settings of one distributor build (ads, purchases, leaderboards, links, language rules);
/// Persistent picks the implementation from its client name.
/// </summary>
public interface GameClient {

	string GetLanguage();
	string FilterLanguage(string lang);
	string GetSDK();

	bool GetAndroidGp();
	string[] GetLbItems(string key);

	string GetBundleMapping(string key);
	Hashtable GetBundleMappings();

	string GetAdsPublisherId();
	bool GetAdsEnabledCheckpoint();
	bool GetAdsEnabledLives();
	bool GetAdsEnabledRestoreSingleLife();
	bool GetAdsRewardRestoresMaxLives();

	bool GetIAPEnabled();
	bool GetLeaderboardEnabled();
	bool GetStatsBouncesEnabled();

	string GetSocialLinkIos();
	string GetSocialLinkAndroid();
	string GetSocialLink(string key);

	string GetAndroidPublisherId();
	string GetIosPublisherId();

	float GetLifeRestoreTime();
	sbyte GetMaxLivesLevel2();
	int GetMaxLivesLevel2LevelId();

	bool UpgradeCheck();
	bool GetIsUnlockableDemo();
	bool GetEnableRating();

	string GetPromo1BundleCode();
	string[] GetPromo1HiddenItems();
}
