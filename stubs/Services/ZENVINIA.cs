// Stand-in for the ZENVINIA asynchronous multiplayer service: initialized by the host
// (ZENVINIAHandler.Initialize), never signed in. Achievements reported to it are printed and kept;
// opening its multiplayer screen is printed and counted (ZENVINIAManager.Instance.screenShownCount).
using System;
using System.Collections.Generic;
using UnityEngine;

public enum ZENVINIAAchievementType
{
    InvitedFriends,
    PlayInvitedGame,
    RandomBattlesOpened,
    RoundsPlayedWithFriends,
    RoundsWon
}

public static class ZENVINIAHandler
{
    private static bool initialized;

    public static event Action ZENVINIAInitializedEvent;

    /// <summary>
    /// Share texts from the service; empty, so the game's own texts apply.
    /// </summary>
    public static string shareScoreMessage = "";
    public static string shareTitle = "";

    /// <summary>
    /// Whether a push notification may start a game; set by AllowPushStartsGame.
    /// </summary>
    public static bool PushStartsGameAllowed { get; private set; }

    /// <summary>
    /// Achievement -> last reported value.
    /// </summary>
    public static readonly Dictionary<ZENVINIAAchievementType, int> ReportedAchievements = new Dictionary<ZENVINIAAchievementType, int>();

    public static void Initialize()
    {
        initialized = true;
        Debug.Log("[ZENVINIA] initialized");
        if (ZENVINIAInitializedEvent != null)
        {
            ZENVINIAInitializedEvent();
        }
    }

    public static bool IsInitialized()
    {
        return initialized;
    }

    public static bool IsLoggedIn()
    {
        return false;
    }

    public static void AllowPushStartsGame(bool allow)
    {
        PushStartsGameAllowed = allow;
    }

    public static void OnAchievement(ZENVINIAAchievementType type, int value)
    {
        Debug.Log("[ZENVINIA] achievement " + type + ": " + value);
        ReportedAchievements[type] = value;
    }

    public static void ShowMultiplayerScreen()
    {
        ZENVINIA.ZENVINIAManager.Instance.ShowMultiplayerScreen(false);
    }
}

namespace ZENVINIA
{
    public static class PurchaseManager
    {
        /// <summary>
        /// Retries a new player starts with.
        /// </summary>
        public static int startRetryAmount = 3;
    }

    public class ZENVINIAScreen
    {
        public bool startNewBattleButtonVisible = true;

        public void ShowStartNewBattleButton(bool show)
        {
            startNewBattleButtonVisible = show;
        }
    }

    public class ZENVINIAManager
    {
        public static readonly ZENVINIAManager Instance = new ZENVINIAManager();

        public bool multiplayerBlocked;
        public bool isControlOnMulti;
        public bool forceBackToMainMenu;
        public bool shouldIgnoreRefreshingBattles;
        public ZENVINIAScreen zenviniaScreen = new ZENVINIAScreen();

        /// <summary>
        /// Whether the multiplayer screen was opened, and how many times.
        /// </summary>
        public bool screenShown;
        public int screenShownCount;

        /// <summary>
        /// Looking for a random opponent needs a signed-in player, and nobody is signed in.
        /// </summary>
        public void PlayWithFind()
        {
            Debug.Log("[ZENVINIA] cannot look for an opponent: not signed in");
        }

        /// <summary>
        /// Opens the multiplayer screen. A match started from it is a later hook (GAPS C11).
        /// </summary>
        public void ShowMultiplayerScreen(bool instant)
        {
            Debug.Log("[ZENVINIA] multiplayer screen opened");
            screenShown = true;
            screenShownCount++;
        }
    }
}
