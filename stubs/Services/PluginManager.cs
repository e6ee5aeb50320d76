// Stand-in for the plugin manager, the native bridge to ads, store, game services, remote config and
// sharing. Remote parameters come from a JSON file (string -> string) named by the environment
// variable REMOTE_PARAMS_PATH; without it every parameter is "". No parameter is bundled with the
// app (every local parameter is ""). Never in review. No video or interstitial is ever available.
// The store answers unpaid: buys fail, nothing is bought unless a test calls MarkBoughtForTest; a
// buy of a product so marked succeeds. Achievements, scores, leaderboards, more games, store and
// review pages, redeem and share print what they would show and keep it in public lists.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class PluginManager
{
    public const string RemoteParamsPathVariable = "REMOTE_PARAMS_PATH";

    private static Dictionary<string, string> remoteParameters;
    private static readonly HashSet<string> boughtInapps = new HashSet<string>();

    public static event AdAction PluginManagerIsReadyEvent;
    public static event AdActionString PurchaseFailEvent;
    public static event AdActionString PurchaseSucceededEvent;

    public static bool IsPluginManagerReady { get; private set; }

    /// <summary>
    /// Ids of the apps installed on this device (AppIsInstalled); the host or a test may fill them.
    /// </summary>
    public static readonly HashSet<string> InstalledApps = new HashSet<string>();

    /// <summary>
    /// Achievement id -> last reported percent.
    /// </summary>
    public static readonly Dictionary<string, float> ReportedAchievements = new Dictionary<string, float>();

    /// <summary>
    /// Leaderboard id -> last reported score.
    /// </summary>
    public static readonly Dictionary<string, int> ReportedScores = new Dictionary<string, int>();

    /// <summary>
    /// What was shown, in order, e.g. "Achievements", "Leaderboard LB_ID", "Share text".
    /// </summary>
    public static readonly List<string> Shown = new List<string>();

    /// <summary>
    /// Analytics events: name and parameters.
    /// </summary>
    public static readonly List<KeyValuePair<string, Dictionary<string, string>>> LoggedEvents = new List<KeyValuePair<string, Dictionary<string, string>>>();

    /// <summary>
    /// A start: remote parameters are read again and no product is marked bought; the ready event
    /// fires the first time only, as the plugin gets ready once per run.
    /// </summary>
    public static void Initialize()
    {
        boughtInapps.Clear();
        LoadRemoteParameters();
        bool becameReady = !IsPluginManagerReady;
        IsPluginManagerReady = true;
        Debug.Log("[PluginManager] ready");
        if (becameReady && PluginManagerIsReadyEvent != null)
        {
            PluginManagerIsReadyEvent();
        }
    }

    #region Remote and local parameters

    public static string GetRemoteParameter(string key)
    {
        if (remoteParameters == null)
        {
            LoadRemoteParameters();
        }
        string value;
        return remoteParameters.TryGetValue(key, out value) && value != null ? value : "";
    }

    private static void LoadRemoteParameters()
    {
        string path = Environment.GetEnvironmentVariable(RemoteParamsPathVariable);
        if (!string.IsNullOrEmpty(path) && File.Exists(path))
        {
            remoteParameters = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path));
        }
        else
        {
            remoteParameters = new Dictionary<string, string>();
        }
    }

    /// <summary>
    /// No parameter is bundled with the app here.
    /// </summary>
    public static string GetLocalParameter(string key)
    {
        return "";
    }

    public static bool IsInReview()
    {
        return false;
    }

    public static void SetGameState(Enum state)
    {
    }

    #endregion

    #region Ads

    public static bool IsAnyVideoAdAvaileable(string variant)
    {
        return false;
    }

    /// <summary>
    /// No video is available: the request fails through PluginManagerBinding.VideoCallback.
    /// </summary>
    public static void ShowVideoForCoin(string variant)
    {
        Debug.Log("[PluginManager] no video available for " + variant);
        Action<bool, int> callback = PluginManagerBinding.VideoCallback;
        PluginManagerBinding.VideoCallback = null;
        if (callback != null)
        {
            callback(false, 0);
        }
    }

    public static void CacheAdWithVariant(string adVariant)
    {
    }

    /// <summary>
    /// No interstitial is available: nothing is shown and the binding is ready for the next one.
    /// </summary>
    public static void ShowCachedAdWithVariant(string adVariant)
    {
        Debug.Log("[PluginManager] no interstitial available for " + adVariant);
        PluginManagerBinding.IS_READY_TO_SET_INTERSTITIAL = true;
    }

    public static void ShowBannerWithVariant(string bannerVariant, BannerPosition bannerPosition)
    {
        Debug.Log("[PluginManager] no banner available for " + bannerVariant);
    }

    public static void HideBanner()
    {
    }

    public static void RegisterSceneInteractiveIcon(int iconID)
    {
    }

    public static void UnregisterSceneInteractiveIcon(int iconID, float timeToHide)
    {
    }

    #endregion

    #region Store

    public static string GetInappFormattedPrice(string key)
    {
        return "";
    }

    public static bool IsInappBought(string key)
    {
        return boughtInapps.Contains(key);
    }

    /// <summary>
    /// The store answers unpaid: the purchase fails through PurchaseFailEvent, unless a test marked
    /// the product bought, then it succeeds through PurchaseSucceededEvent (a consumable is used up).
    /// </summary>
    public static void BuyInapp(string key, bool isConsumable)
    {
        if (boughtInapps.Contains(key))
        {
            Debug.Log("[PluginManager] purchase of " + key + " succeeded");
            if (isConsumable)
            {
                boughtInapps.Remove(key);
            }

            if (PurchaseSucceededEvent != null)
            {
                PurchaseSucceededEvent(key);
            }

            return;
        }

        Debug.Log("[PluginManager] purchase of " + key + " not paid");
        if (PurchaseFailEvent != null)
        {
            PurchaseFailEvent(key);
        }
    }

    /// <summary>
    /// For tests only: the one way a product becomes bought (until the next Initialize).
    /// </summary>
    public static void MarkBoughtForTest(string productKey)
    {
        boughtInapps.Add(productKey);
    }

    #endregion

    #region Game services, pages and sharing

    public static void ReportAchievement(string achievementId, float percent)
    {
        Debug.Log("[PluginManager] achievement " + achievementId + " at " + percent + "%");
        ReportedAchievements[achievementId] = percent;
    }

    public static void ReportScore(int score, string leaderboardId)
    {
        Debug.Log("[PluginManager] score " + score + " on leaderboard " + leaderboardId);
        ReportedScores[leaderboardId] = score;
    }

    public static void ShowAchievements()
    {
        Show("Achievements");
    }

    public static void ShowLeaderboard(string leaderboardId)
    {
        Show("Leaderboard " + leaderboardId);
    }

    public static void ShowMoreGames()
    {
        Show("MoreGames");
    }

    public static void GetRewardForCode()
    {
        Show("RedeemCode");
    }

    public static void DisplayAppReviewPage(string appId)
    {
        Show("ReviewPage " + appId);
    }

    public static void DisplayAppInStore(string appId)
    {
        Show("Store " + appId);
    }

    public static void OpenSharePanel(string shareMsg, Texture2D tex, string mailTitle)
    {
        Show("Share " + mailTitle + ": " + shareMsg);
    }

    /// <summary>
    /// No gameplay video recording here.
    /// </summary>
    public static bool IsRecordingSupported()
    {
        return false;
    }

    public static bool AppIsInstalled(string appId)
    {
        return InstalledApps.Contains(appId);
    }

    public static void LogEvent(string eventName, Dictionary<string, string> parameters)
    {
        LoggedEvents.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, parameters));
    }

    private static void Show(string what)
    {
        Debug.Log("[PluginManager] " + what);
        Shown.Add(what);
    }

    #endregion
}

public static class PluginManagerBinding
{
    /// <summary>
    /// Receives the next video's result: watched or not, and the reward.
    /// </summary>
    public static Action<bool, int> VideoCallback;

    public static bool IS_READY_TO_SET_INTERSTITIAL = true;
    public static string LAST_INTERSTITIAL_PLACEMENT = "";
}
