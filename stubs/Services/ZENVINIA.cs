// Stand-in for the ZENVINIA asynchronous multiplayer service: initialized by the host
// (ZENVINIAHandler.Initialize), never signed in. Achievements reported to it are printed and kept;
// opening its multiplayer screen is printed and counted (ZENVINIAManager.Instance.screenShownCount).
// The open screen is an object "ZENVINIAScreen" (a ZENVINIAMultiplayerScreen and a TextMesh) whose
// buttons start a match through the game's ZENVINIAHandler.PlayChallengeHandler: a random match (no
// ghost), or the challenge the service holds, read at Initialize from the JSON file named by the
// environment variable ZENVINIA_CHALLENGE_PATH ({"opponentName", "score", "primaryData",
// "additionalData"}: the challenger's ghost data). A round the game sends (SendRound) becomes the
// challenge held, from a placeholder sender (nobody is signed in), and is written to that file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;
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
    public const string ChallengePathVariable = "ZENVINIA_CHALLENGE_PATH";

    private static bool initialized;

    /// <summary>
    /// The game's start of a match, in the PlayChallenge shape: challenged, the challenger's ghost
    /// (primary and additional data), score, name and picture.
    /// </summary>
    public static Action<bool, string, byte[], float?, string, Sprite> PlayChallengeHandler;

    public static event Action ZENVINIAInitializedEvent;

    /// <summary>
    /// Share texts from the service; empty, so the game's own texts apply.
    /// </summary>
    public static string shareScoreMessage = "";
    public static string shareTitle = "";

    /// <summary>
    /// Achievement -> last reported value.
    /// </summary>
    public static readonly Dictionary<ZENVINIAAchievementType, int> ReportedAchievements = new Dictionary<ZENVINIAAchievementType, int>();

    public static void Initialize()
    {
        ZENVINIA.ZENVINIAManager.Instance.LoadChallenge(Environment.GetEnvironmentVariable(ChallengePathVariable));
        bool becameInitialized = !initialized;
        initialized = true;
        Debug.Log("[ZENVINIA] initialized");
        if (becameInitialized && ZENVINIAInitializedEvent != null)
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
    }

    public static void OnAchievement(ZENVINIAAchievementType type, int value)
    {
        Debug.Log("[ZENVINIA] achievement " + type + ": " + value);
        ReportedAchievements[type] = value;
    }

    /// <summary>
    /// A finished match round, in the PlayChallenge shape: kept as the challenge held for the
    /// opponent, and written where ZENVINIA_CHALLENGE_PATH points so that a later start plays it.
    /// </summary>
    public static void SendRound(string primaryData, byte[] additionalData, float score)
    {
        ZENVINIA.ZENVINIAChallenge round = new ZENVINIA.ZENVINIAChallenge { opponentName = "Player", score = score, primaryData = primaryData, additionalData = Encoding.UTF8.GetString(additionalData) };
        Debug.Log("[ZENVINIA] round received: score " + score + ", " + primaryData.Split(';').Length + " ghost frames");
        ZENVINIA.ZENVINIAManager.Instance.challenge = round;
        string path = Environment.GetEnvironmentVariable(ChallengePathVariable);
        if (!string.IsNullOrEmpty(path))
        {
            File.WriteAllText(path, JsonSerializer.Serialize(round));
        }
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
        public void ShowStartNewBattleButton(bool show)
        {
        }
    }

    /// <summary>
    /// A challenge a friend sent: the challenger's name, score and ghost data.
    /// </summary>
    public class ZENVINIAChallenge
    {
        public string opponentName { get; set; }
        public float score { get; set; }
        public string primaryData { get; set; }
        public string additionalData { get; set; }
    }

    /// <summary>
    /// The buttons of the open multiplayer screen.
    /// </summary>
    public class ZENVINIAMultiplayerScreen : MonoBehaviour
    {
        public void StartRandomMatch()
        {
            ZENVINIAManager.Instance.StartRandomMatch();
        }

        public void StartChallenge()
        {
            ZENVINIAManager.Instance.StartChallenge();
        }
    }

    public class ZENVINIAManager
    {
        public static readonly ZENVINIAManager Instance = new ZENVINIAManager();

        /// <summary>
        /// The challenge waiting on the screen, or null.
        /// </summary>
        public ZENVINIAChallenge challenge;

        GameObject screenObject;

        public bool multiplayerBlocked;
        public bool isControlOnMulti;
        public bool forceBackToMainMenu;
        public bool shouldIgnoreRefreshingBattles;
        public ZENVINIAScreen zenviniaScreen = new ZENVINIAScreen();

        /// <summary>
        /// How many times the multiplayer screen was opened.
        /// </summary>
        public int screenShownCount;

        /// <summary>
        /// Looking for a random opponent needs a signed-in player, and nobody is signed in.
        /// </summary>
        public void PlayWithFind()
        {
            Debug.Log("[ZENVINIA] cannot look for an opponent: not signed in");
        }

        /// <summary>
        /// Opens the multiplayer screen, listing its buttons and the challenge it holds.
        /// </summary>
        public void ShowMultiplayerScreen(bool instant)
        {
            Debug.Log("[ZENVINIA] multiplayer screen opened");
            screenShownCount++;

            if (screenObject == null)
            {
                screenObject = new GameObject("ZENVINIAScreen");
                screenObject.AddComponent<ZENVINIAMultiplayerScreen>();
                screenObject.AddComponent<TextMesh>();
            }

            screenObject.GetComponent<TextMesh>().text = "Multiplayer: StartRandomMatch" +
                (challenge != null ? ", StartChallenge from " + challenge.opponentName + " (" + challenge.score + ")" : "");
        }

        /// <summary>
        /// Reads the challenge held from a JSON file; no file, no challenge.
        /// </summary>
        public void LoadChallenge(string path)
        {
            challenge = !string.IsNullOrEmpty(path) && File.Exists(path) ? JsonSerializer.Deserialize<ZENVINIAChallenge>(File.ReadAllText(path)) : null;
        }

        /// <summary>
        /// The screen's random match: played without a ghost.
        /// </summary>
        public void StartRandomMatch()
        {
            startMatch(false, null, null, null, null);
        }

        /// <summary>
        /// Plays the challenge the screen holds.
        /// </summary>
        public void StartChallenge()
        {
            if (challenge == null)
            {
                Debug.Log("[ZENVINIA] no challenge waiting");
                return;
            }

            startMatch(true, challenge.primaryData, challenge.additionalData == null ? null : Encoding.UTF8.GetBytes(challenge.additionalData), challenge.score, challenge.opponentName);
        }

        void startMatch(bool isChallenged, string primaryData, byte[] additionalData, float? score, string opponentName)
        {
            if (screenObject == null)
            {
                Debug.Log("[ZENVINIA] the multiplayer screen is not open");
                return;
            }

            Debug.Log("[ZENVINIA] " + (isChallenged ? "challenge from " + opponentName : "random match") + " started");
            UnityEngine.Object.Destroy(screenObject);
            screenObject = null;

            ZENVINIAHandler.PlayChallengeHandler(isChallenged, primaryData, additionalData, score, opponentName, null);
        }
    }
}
