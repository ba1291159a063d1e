/*
 * Sets up a zh-CN build that shares the item remapping, social links, leaderboard ids, language,
 * lives settings and package identifiers of the other mainland configuration. It switches off
 * every ad placement, purchases, leaderboards and the rating prompt. Only bounce stats stay
 * enabled among the feature flags. Explicit GameClient members pass straight through to the
 * ClientBase getters. The public FilterLanguage declared here is what interface calls reach, and
 * it narrows languages to three tags.
 */
using System.Collections;

public class DORSALIOMainLandHuaweiClient : ClientBase, GameClient {

    public DORSALIOMainLandHuaweiClient()
    {
        // Same reordering as the other mainland clients: item1 resolves to item4, item5 to item3,
        // and the level bundle keeps its own name.
        bundleMappings["iap.item1"] = "iap.item4";
        bundleMappings["iap.item2"] = "iap.item5";
        bundleMappings["iap.item3"] = "iap.item2";
        bundleMappings["iap.item4"] = "iap.item1";
        bundleMappings["iap.item5"] = "iap.item3";
        
        socialLinks["twitter"] = "https://twitter.com/ExamplePublisher";
        socialLinks["facebook"] = "https://www.facebook.com/ExamplePublisher/";
        socialLinks["instagram"] = "https://www.instagram.com/examplepublisher/";
        
        // Leaderboard ids are still stored even though leaderboardEnabled is false below, so
        // GetLbItems returns them regardless of that flag.
        lbItems["topBouncers"] = new[] { "YOUR_CN_LEADERBOARD_TOP_BOUNCERS_ID", "topBouncersSunpolis" };
        lbItems["topFlags"] = new[] { "YOUR_CN_LEADERBOARD_TOP_FLAGS_ID", "topFlagsSunpolis" };
        
        defaultLanguage = "zh-CN";

        // The second lives tier is 3, tied to level id 3, with a restore time of 600f; only the
        // fields are set, and their use lies with callers.
        maxLivesLevel2 = 3;
        maxLivesLevel2LevelId = 3;
        lifeRestoreTime = 600f;
        androidGP = true;
        // All three ad placements and the max-lives reward are false, so the ads publisher id set
        // below is stored but only reported, not gated.
        adsEnabledCheckpoint = false;
        adsEnabledLives = false;
        adsEnabledRestoreSingleLife = false;
        adsRewardRestoresMaxLives = false;
        // Purchases are off, yet the bundle mappings above are still populated and returned by
        // GetBundleMapping.
        iapEnabled = false;
        leaderboardEnabled = false;
        statsBouncesEnabled = true;
        adsPublisherId = "YOUR_CN_ADS_PUBLISHER_ID";
        socialLinkIos = "https://itunes.apple.com/cn/developer/example-publisher/idYOUR_CN_DEVELOPER_ID";
        socialLinkAndroid = string.Empty;
        iosPublisherId = "YOUR_CN_IOS_APP_ID";
        androidPublisherId = "com.example.publisher.sunpolis";
        // Overrides the base default of true.
        upgradeCheck = false;
        // Reported through GetSDK; this tag is the main difference from the other mainland clients
        // besides the flags.
        sdk = "huawei";
        // Turns off the rating default of true from the base class.
        enableRating = false;
    }

    /// <summary>
    /// Example traces: "en" returns "en", "Zh-Chs" returns "Zh-Chs" unchanged, and "ja" returns
    /// "zh-CHS". The original string, not the lower-cased copy, is returned for accepted tags.
    /// </summary>
    public new string FilterLanguage(string lang)
    {
        var l = lang.ToLower();
        return l != "zh-cht" && l != "zh-chs" && l != "en" ? "zh-CHS" : lang;
    }
    
    /// <summary>
    /// An empty code means no suffix is added for this client.
    /// </summary>
    public string GetPromo1BundleCode()
    {
        return string.Empty;
    }
    
    /// <summary>
    /// Always an empty, freshly allocated array.
    /// </summary>
    public string[] GetPromo1HiddenItems()
    {
        return new string[] { };
    }

    /// <summary>
    /// Returns the stored "zh-CN", unfiltered; callers wanting a supported tag must pass it through
    /// FilterLanguage.
    /// </summary>
    string GameClient.GetLanguage()
    {
        return GetLanguage();
    }

    bool GameClient.GetAndroidGp()
    {
        return GetAndroidGp();
    }

    /// <summary>
    /// A key absent from lbItems yields null.
    /// </summary>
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

    string GameClient.GetSDK()
    {
        return GetSDK();
    }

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
    
    /// <summary>
    /// Returns null for keys other than the three added in the constructor.
    /// </summary>
    string GameClient.GetSocialLink(string key)
    {
        return GetSocialLink(key);
    }
}
