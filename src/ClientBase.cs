/*
 * Holds one build's client settings as protected fields, with the defaults shown here, and exposes
 * each one through a plain getter. It also keeps three Hashtables: leaderboard ids, social links
 * and bundle-name mappings. Field initializers run before a subclass constructor body, so subclass
 * assignments replace these defaults. Fields a subclass never sets keep them: false, 0,
 * string.Empty, or null for sdk. No getter is virtual. The result therefore depends only on stored
 * state, except FilterLanguage, which subclasses hide with new.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class ClientBase
{
    /// <summary>
    /// Defaults to true; a subclass must assign false to switch the check off.
    /// </summary>
    protected bool upgradeCheck = true;
    protected bool androidGP;
    /// <summary>
    /// Kept as "en" by any subclass that does not assign its own language.
    /// </summary>
    protected string defaultLanguage = "en";
    protected string adsPublisherId = string.Empty;
    protected bool adsEnabledLives;
    protected bool adsEnabledRestoreSingleLife;
    protected bool adsEnabledCheckpoint;
    protected bool iapEnabled;
    protected bool leaderboardEnabled;
    protected bool statsBouncesEnabled;
    protected string socialLinkIos = string.Empty;
    protected string socialLinkAndroid = string.Empty;
    protected string iosPublisherId = string.Empty;
    protected string androidPublisherId = string.Empty;
    protected float lifeRestoreTime;
    protected sbyte maxLivesLevel2;
    protected int maxLivesLevel2LevelId;
    protected bool adsRewardRestoresMaxLives;
    /// <summary>
    /// Has no initializer, so GetSDK returns null unless a subclass assigns it.
    /// </summary>
    protected string sdk;
    protected bool isUnlockableDemo;
    /// <summary>
    /// Defaults to true, unlike most flags, which start false.
    /// </summary>
    protected bool enableRating = true;
    
    //items
    protected Hashtable lbItems = new Hashtable
    {
        { "topBouncers", new[] { "android", "ios" } },
        { "topFlags", new[] { "android", "ios" } }
    };
    
    //social media links
    protected Hashtable socialLinks = new Hashtable
    {
    };
    
    //names of the bundles from BD to our bundles
    protected Hashtable bundleMappings = new Hashtable
    {
        {"iap.levelbundleall", "iap.levelbundleall"},
        {"iap.item1", "iap.item1"},
        {"iap.item2", "iap.item2"},
        {"iap.item3", "iap.item3"},
        {"iap.item4", "iap.item4"},
        {"iap.item5", "iap.item5"}
    };
    
    public bool GetAndroidGp()
    {
        return androidGP;
    }

    /// <summary>
    /// The Hashtable indexer returns null for an unknown key, so this returns null rather than
    /// throwing. A stored value that is not a string array throws InvalidCastException on the cast.
    /// </summary>
    public string[] GetLbItems(string key)
    {
        return (string[])lbItems[key];
    }
    
    /// <summary>
    /// Returns the live table, not a copy. A caller that changes an entry changes what
    /// GetBundleMapping returns afterwards for this instance.
    /// </summary>
    public Hashtable GetBundleMappings()
    {
        return bundleMappings;
    }

    /// <summary>
    /// In the base table every key maps to itself, so "iap.item2" yields "iap.item2" unless a
    /// subclass remaps it. An unknown key yields null.
    /// </summary>
    public string GetBundleMapping(string key)
    {
        return (string) bundleMappings[key];
    }

    public string GetLanguage()
    {
        return defaultLanguage;
    }

    public string GetAdsPublisherId()
    {
        return adsPublisherId;
    }

    public bool GetAdsEnabledCheckpoint()
    {
        return adsEnabledCheckpoint;
    }

    public bool GetAdsEnabledLives()
    {
        return adsEnabledLives;
    }

    public bool GetAdsEnabledRestoreSingleLife()
    {
        return adsEnabledRestoreSingleLife;
    }

    public bool GetIAPEnabled()
    {
        return iapEnabled;
    }

    public bool GetLeaderboardEnabled()
    {
        return leaderboardEnabled;
    }
    
    public bool GetStatsBouncesEnabled()
    {
        return statsBouncesEnabled;
    }

    public string GetSocialLinkAndroid()
    {
        return socialLinkAndroid;
    }
    
    public string GetSocialLinkIos()
    {
        return socialLinkIos;
    }

    /// <summary>
    /// The base table starts empty, so every key returns null until a subclass constructor adds
    /// entries.
    /// </summary>
    public string GetSocialLink(string key)
    {
        return (string)socialLinks[key];
    }
    
    /// <summary>
    /// Returns the input unchanged. Because it is not virtual, subclasses replace it with new, and
    /// a call through a ClientBase reference still reaches this pass-through.
    /// </summary>
    public string FilterLanguage(string lang)
    {
        return lang;
    }

    public string GetIosPublisherId()
    {
        return iosPublisherId;
    }
    
    public string GetAndroidPublisherId()
    {
        return androidPublisherId;
    }
    
    public float GetLifeRestoreTime()
    {
        return lifeRestoreTime;
    }
    
    /// <summary>
    /// The sbyte type limits the value to the range -128 to 127.
    /// </summary>
    public sbyte GetMaxLivesLevel2()
    {
        return maxLivesLevel2;
    }
    
    public int GetMaxLivesLevel2LevelId()
    {
        return maxLivesLevel2LevelId;
    }
    
    public bool GetAdsRewardRestoresMaxLives()
    {
        return adsRewardRestoresMaxLives;
    }

    public bool UpgradeCheck()
    {
        return upgradeCheck;
    }
    
    public string GetSDK()
    {
        return sdk;
    }

    public bool GetIsUnlockableDemo()
    {
        return isUnlockableDemo;
    }
    
    public bool GetEnableRating()
    {
        return enableRating;
    }
}
