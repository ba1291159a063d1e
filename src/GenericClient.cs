/*
 * Configures the generic client, keeping the base identity bundle mappings and the "en" default
 * language while replacing the leaderboard ids and social links. It enables lives ads, single-life
 * restore ads, purchases, leaderboards and bounce stats, and leaves checkpoint ads off. It adds a
 * manufacturer-dependent promo suffix. Unlike the mainland clients it does not hide
 * FilterLanguage. Its explicit GameClient.FilterLanguage forwards to the base pass-through, so
 * languages come back unchanged.
 */
using System.Collections;

public class GenericClient : ClientBase, GameClient //Google Play Client Generic
{
    public GenericClient()
    {
        // Only the leaderboard ids and social links are customised; bundleMappings is left as the
        // base identity map.
        lbItems["topBouncers"] = new[] { "YOUR_LEADERBOARD_TOP_BOUNCERS_ID", "topBouncersSunpolis" };
        lbItems["topFlags"] = new[] { "YOUR_LEADERBOARD_TOP_FLAGS_ID", "topFlagsSunpolis" };
        
        socialLinks["twitter"] = "https://twitter.com/ExampleStudioGames";
        socialLinks["facebook"] = "https://www.facebook.com/ExampleStudio/";
        socialLinks["instagram"] = "https://www.instagram.com/examplestudiogames/";

        // Lives tier values match the other shown clients: 3, level 3 and 600f.
        maxLivesLevel2 = 3;
        maxLivesLevel2LevelId = 3;
        lifeRestoreTime = 600f;
        androidGP = true;
        // Checkpoint ads stay off while the two lives-related ad placements are on.
        adsEnabledCheckpoint = false;
        adsEnabledLives = true;
        adsEnabledRestoreSingleLife = true;
        adsRewardRestoresMaxLives = false;
        iapEnabled = true;
        leaderboardEnabled = true;
        statsBouncesEnabled = true;

        // socialLinkIos, socialLinkAndroid and sdk are never assigned here, so they keep
        // string.Empty, string.Empty and null.
        adsPublisherId = "YOUR_ADS_PUBLISHER_ID";
        iosPublisherId = "YOUR_IOS_APP_ID";
        androidPublisherId = "com.example.studio.sunpolis";
        // Restates the base default of true.
        upgradeCheck = true;
        enableRating = true;
    }

    /// <summary>
    /// Helpers.GetManufacturer is defined elsewhere. Only the two exact spellings in the comparison
    /// produce ".promo1"; an all-caps or otherwise different spelling yields string.Empty.
    /// </summary>
    public string GetPromo1BundleCode()
    {
        var manufacturer = Helpers.GetManufacturer();
        return (manufacturer == "sony" || manufacturer == "Sony") ? ".promo1" : string.Empty;
    }
    
    /// <summary>
    /// Returns a new one-element array holding "1" on every call.
    /// </summary>
    public string[] GetPromo1HiddenItems()
    {
        return new[]{"1"};
    }
    
    string GameClient.GetLanguage()
    {
        return GetLanguage();
    }

    bool GameClient.GetAndroidGp()
    {
        return GetAndroidGp();
    }

    string[] GameClient.GetLbItems(string key)
    {
        return GetLbItems(key);
    }

    string GameClient.GetBundleMapping(string key)
    {
        return GetBundleMapping(key);
    }

    string GameClient.GetAdsPublisherId()
    {
        return GetAdsPublisherId();
    }

    bool GameClient.GetAdsEnabledCheckpoint()
    {
        return GetAdsEnabledCheckpoint();
    }

    bool GameClient.GetAdsEnabledLives()
    {
        return GetAdsEnabledLives();
    }

    bool GameClient.GetAdsEnabledRestoreSingleLife()
    {
        return GetAdsEnabledRestoreSingleLife();
    }

    bool GameClient.GetIAPEnabled()
    {
        return GetIAPEnabled();
    }

    bool GameClient.GetLeaderboardEnabled()
    {
        return GetLeaderboardEnabled();
    }

    bool GameClient.GetStatsBouncesEnabled()
    {
        return GetStatsBouncesEnabled();
    }

    string GameClient.GetSocialLinkIos()
    {
        return GetSocialLinkIos();
    }

    string GameClient.GetSocialLinkAndroid()
    {
        return GetSocialLinkAndroid();
    }
    
    /// <summary>
    /// Forwards to the non-virtual ClientBase pass-through, so "fr" comes back as "fr".
    /// </summary>
    string GameClient.FilterLanguage(string lang)
    {
        return FilterLanguage(lang);
    }

    string GameClient.GetAndroidPublisherId()
    {
        return GetAndroidPublisherId();
    }

    string GameClient.GetIosPublisherId()
    {
        return GetIosPublisherId();
    }

    float GameClient.GetLifeRestoreTime()
    {
        return GetLifeRestoreTime();
    }

    sbyte GameClient.GetMaxLivesLevel2()
    {
        return GetMaxLivesLevel2();
    }

    int GameClient.GetMaxLivesLevel2LevelId()
    {
        return GetMaxLivesLevel2LevelId();
    }

    bool GameClient.GetAdsRewardRestoresMaxLives()
    {
        return GetAdsRewardRestoresMaxLives();
    }
    
    bool GameClient.UpgradeCheck()
    {
        return UpgradeCheck();
    }

    /// <summary>
    /// Returns null, since this constructor never assigns sdk.
    /// </summary>
    string GameClient.GetSDK()
    {
        return GetSDK();
    }

    /// <summary>
    /// Returns false, since isUnlockableDemo is never set here.
    /// </summary>
    bool GameClient.GetIsUnlockableDemo()
    {
        return GetIsUnlockableDemo();
    }
    
    Hashtable GameClient.GetBundleMappings()
    {
        return GetBundleMappings();
    }
    
    bool GameClient.GetEnableRating()
    {
        return GetEnableRating();
    }
    
    string GameClient.GetSocialLink(string key)
    {
        return GetSocialLink(key);
    }
}
