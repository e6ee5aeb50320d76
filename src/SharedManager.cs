using System;
using System.Collections;
using System.Xml.Serialization;
using System.Text;
using System.Collections.Generic;
#if UNITY_IPHONE
#endif
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;

public class SharedManager : MonoBehaviour
{
    public static SharedManager Instance
    {
        get
        {
            return instance;
        }
    }

    private static SharedManager instance = null;
    private int[] diamondsForLevel = null;
    private int[] charactersPrices = null;
    private int[] diamondsIapValuesArray = null;

    public static string CurrentMPOpponentName = null;

    public static bool ForceLowerText = true;


    public static string[] FlagsNames = new string[]
    {
        "en-usa",
        "spannish",
        "Portugal-Brazil",
        "german",
        "french",
        "italian",
        "polish",
        "norwegian",
        "finnish",
        "danish",
        "dutch",
        "swedish",
        "russian",
        "japanese",
        "korean",
        "chinese_simple",
        "chinese_traditional",
        "turkich",
        "arabic",
        "malay",
        "vietnamese",
        "indonesian",
        "hindi",
        "thai"
    };

    public static string[] Languages = new string[]
    {
        "English",
        "Spanish",
        "Portuguese",
        "German",
        "French",
        "Italian",
        "Polish",
        "Norwegian",
        "Finnish",
        "Danish",
        "Dutch",
        "Swedish",
        "Russian",
        "Japanese",
        "Korean",
		"ChineseSimplified",
		"ChineseTraditional",
        "Turkish",
        "Arabic",
        "Malay",
        "Vietnamese",
        "Indonesian",
        "Hindi",
        "Thai"
    };

    public static Dictionary<string, string> TranslatorNameToFlag = new Dictionary<string, string>
    {
        {"English", "en-usa"},
        {"French", "french"},
        {"Spanish", "spannish"},
        {"Portuguese", "Portugal-Brazil"},
        {"Portugese", "Portugal-Brazil"},
        {"Italian", "italian"},
        {"German", "german"},
        {"ChineseSimplified", "chinese_simple"},
        {"ChineseTraditional", "chinese_traditional"},
        {"Dutch", "dutch"},
        {"Japanese", "japanese"},
        {"Korean", "korean"},
		{"Vietnamese", "vietnamese"},
		{"Russian", "russian"},
        {"Swedish", "swedish"},
        {"Danish", "danish"},
        {"Finnish", "finnish"},
		{"Norwegian" ,"norwegian"},
        {"Turkish", "turkich"},
        {"Indonesian", "indonesian"},
        {"Malay", "malay"},
        {"Thai", "thai"},
        {"Hindi", "hindi"},
        {"Polish", "polish"},
        {"Arabic", "arabic"}
    };



    public static VIDEO_VARIANTS CURRENT_VARIANT = VIDEO_VARIANTS.NONE;

    public GameObject fbIconAfterLiked;
    public GameObject fbIconBeforeLiked;
    public GameObject twitterIconAfterLiked;
    public GameObject twitterIconBeforeLiked;

    public GameObject[] fbIconAfterLikedTab;
    public GameObject[] fbIconBeforeLikedTab;
    public GameObject[] twitterIconAfterLikedTab;
    public GameObject[] twitterIconBeforeLikedTab;

    bool waitForLike = false;
    bool waitForFollow = false;

    float waitForLikeFollowTime = 0f;
    bool leftApp = false;

    public Action OnDiamondsChanged;
    public GameObject InControls;

    public CharacterBase CharacterBasePrefab;
    public CharacterBase CharacterBaseUIPrefab;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            ZENVINIAHandler.PlayChallengeHandler = (isChallenged, primaryData, additionalData, score, opponentName, profilePicture) =>
            {
                CurrentMPOpponentName = opponentName;
                StartMultiplayerGame_GHOST(isChallenged, primaryData, additionalData);
            };
        }
    }

    #region REMOTE CONFIG PROPERTIES
    public static bool IsBannersEnabled
    {
        get
        {
            bool res = false;

            if (!bool.TryParse(PluginManager.GetRemoteParameter("ENABLE_BANNERS"), out res))
            {
                res = false;
            }

            return res;
        }
    }

    public static bool IsBackFromBackgroundInterstitialsEnabled
    {
        get
        {
            bool res = false;

            if (!bool.TryParse(PluginManager.GetRemoteParameter("ENABLE_BACKFROMBACKGROUND_INTERSTITIALS"), out res))
            {
                res = false;
            }

            return res;
        }
    }

    public static bool IsMainMenuInterstitialsEnabled
    {
        get
        {
            bool res = false;

            if (!bool.TryParse(PluginManager.GetRemoteParameter("ENABLE_MAINMENU_INTERSTITIALS"), out res))
            {
                res = false;
            }

            return res;
        }
    }

    public static bool IsGameOverTimerEnabled
    {
        get
        {
            bool res = false;

            if (!bool.TryParse(PluginManager.GetRemoteParameter("GAME_OVER_TIMER_ENABLED"), out res))
            {
                res = false;
            }

            return res;
        }
    }

    public static bool IsRestartButtonVisible
    {
        get
        {
            bool res = true;

            if (!bool.TryParse(PluginManager.GetRemoteParameter("RESTART_BUTTON_VISIBLE"), out res))
            {
                res = true;
            }
            return res;
        }
    }

    public static bool IsRedeemCodesVisible
    {
        get
        {
            if (PluginManager.IsInReview())
            {
                return false;
            }

            bool res = false;

            if (!bool.TryParse(PluginManager.GetRemoteParameter("REEDEM_CODES_VISIBLE"), out res))
            {
                res = false;
            }

            return res;
        }
    }

    public static int FiksuFloorReportEvent
    {
        get
        {
            int res = 1;

            if (!int.TryParse(PluginManager.GetRemoteParameter("REPORT_FIKSU_FLOOR"), out res))
            {
                res = 1;
            }

            return res;
        }
    }

    public static int GameOverTime
    {
        get
        {
            int res = 5;
            if (!int.TryParse(PluginManager.GetRemoteParameter("GAMEOVER_TIME"), out res))
            {
                res = 5;
            }

            return res;
        }
    }

    public static string DiamondsForLevelString
    {
        get
        {
            string res = string.Empty;
            res = PluginManager.GetRemoteParameter("DIAMONS_FOR_LEVEL");
            return res;
        }
    }

    public static string CharactersPricesString
    {
        get
        {
            string res = string.Empty;
            res = PluginManager.GetRemoteParameter("CHARACTERS_PRICES");
            if (string.IsNullOrEmpty(res))
            {
                res = string.Empty;
            }

            return res;
        }
    }

    public static string DiamondsIAPValuesString
    {
        get
        {
            string res = string.Empty;
            res = PluginManager.GetRemoteParameter("DIAMONDS_IAP_VALUES");
            if (string.IsNullOrEmpty(res))
            {
                res = string.Empty;
            }

            return res;
        }
    }

    public static int MaxNumberOfVideosToRevive
    {
        get
        {
            int res = 1;
            if (!int.TryParse(PluginManager.GetRemoteParameter("MAX_VIDEO_RETRY_PER_GAME"), out res))
            {
                res = 1;
            }

            return res;
        }
    }


    public static bool IsMoreGamesEnabled
    {
        get
        {
            bool res = false;
            if (!bool.TryParse(PluginManager.GetRemoteParameter("ENABLE_MORE_GAMES"), out res))
            {
                res = false;
            }

            return res;
        }
    }

    public static int FB_Birb
    {
        get
        {
            if (SaveLoadManager.Instance.GetBool("is_facebook_reward_collected", false, false)) { return 0; }
            if (PluginManager.IsInReview())
            {
                return 0;
            }

            int res = 0;
            if (!int.TryParse(PluginManager.GetRemoteParameter("REWARD_FACEBOOK"), out res))
            {
                res = 0;
            }

            return res;
        }
    }

    public static int Twitter_Birb
    {
        get
        {
            if (SaveLoadManager.Instance.GetBool("is_twitter_reward_collected", false, false)) { return 0; }
            if (PluginManager.IsInReview())
            {
                return 0;
            }

            int res = 0;
            if (!int.TryParse(PluginManager.GetRemoteParameter("REWARD_TWITTER"), out res))
            {
                res = 0;
            }

            return res;
        }
    }

    public static int Rate_Me_Birb
    {
        get
        {
            if (SaveLoadManager.Instance.GetBool("is_rateme_reward_collected", false, false)) { return 0; }
            if (PluginManager.IsInReview())
            {
                return 0;
            }

            int res = 0;
            if (!int.TryParse(PluginManager.GetRemoteParameter("REWARD_RATE_ME"), out res))
            {
                res = 0;
            }
            return res;
        }
    }

    public static int Video_Reward
    {
        get
        {
            if (PluginManager.IsInReview())
            {
                return 0;
            }

            int res = 0;
            if (!int.TryParse(PluginManager.GetRemoteParameter("REWARD_VIDEOFORCOINS"), out res))
            {
                res = 0;
            }
            return res;
        }
    }

    public static int FirstMP_Reward
    {
        get
        {
            if (SaveLoadManager.Instance.GetBool("is_first_mp_collected", false, false)) { return 0; }

            int res = 0;
            if (!int.TryParse(PluginManager.GetRemoteParameter("REWARD_FIRST_MP"), out res))
            {
                res = 0;
            }
            return res;
        }
    }

    public static int GameOver_Interval
    {
        get
        {
            int res = 4;
            if (!int.TryParse(PluginManager.GetRemoteParameter("ADS_GAMEOVER_INTERVAL"), out res))
            {
                res = 4;
            }

            return res;
        }
    }

    public static int MenuSec_Interval
    {
        get
        {
            int res = 30;
            if (!int.TryParse(PluginManager.GetRemoteParameter("ADS_MENU_INTERVAL_SEC"), out res))
            {
                res = 30;
            }

            return res;
        }
    }
    public static int MPReminder_Interval
    {
        get
        {
            int res = 5;
            if (!int.TryParse(PluginManager.GetRemoteParameter("MP_REMINDER_INTERVAL"), out res))
            {
                res = 4;
            }

            return res;
        }
    }

    public static int Reward_Highscore
    {
        get
        {
            int res = 10;
            if (!int.TryParse(PluginManager.GetRemoteParameter("REWARD_HIGHSCORE"), out res))
            {
                res = 10;
            }

            return res;
        }
    }

    #endregion


    public int DiamondsForLevel(int level)
    {
        if (diamondsForLevel == null)
        {
            string[] numbers = DiamondsForLevelString.Split(';');
            diamondsForLevel = new int[numbers.Length];
            int convertedResult = 0;
            for (int i = 0; i < numbers.Length; i++)
            {
                convertedResult = i + 1;
                if (!int.TryParse(numbers[i], out convertedResult))
                {
                    convertedResult = i + 1;
                }
                diamondsForLevel[i] = convertedResult;
            }
        }

        if (level < diamondsForLevel.Length)
        {
            return diamondsForLevel[level];
        }
        else if (diamondsForLevel != null && diamondsForLevel.Length > 0)
        {
            return diamondsForLevel[diamondsForLevel.Length - 1];
        }

        return level;
    }

    public int CharacterPrice(int id)
    {
        if (charactersPrices == null)
        {
            string charPricesString = CharactersPricesString;
            if (string.IsNullOrEmpty(charPricesString))
            {
                return GameConstants.CharactersPrice[id];
            }

            string[] numbers = CharactersPricesString.Split(';');
            charactersPrices = new int[numbers.Length];
            int convertedResult = 0;
            for (int i = 0; i < numbers.Length; i++)
            {
                if (!int.TryParse(numbers[i], out convertedResult))
                {
                    convertedResult = GameConstants.CharactersPrice[i];
                }
                charactersPrices[i] = convertedResult;
            }
        }

        if (id < charactersPrices.Length)
        {
            return charactersPrices[id];
        }

        return 5000;
    }

    private int diamondsIapValues(int id)
    {
        if (diamondsIapValuesArray == null)
        {
            string diamondsIapValuesString = DiamondsIAPValuesString;
            if (string.IsNullOrEmpty(diamondsIapValuesString))
            {
                return GameConstants.DiamondsFromiAP[id];
            }

            string[] numbers = DiamondsIAPValuesString.Split(';');
            diamondsIapValuesArray = new int[numbers.Length];
            int convertedResult = 0;
            for (int i = 0; i < numbers.Length; i++)
            {
                if (!int.TryParse(numbers[i], out convertedResult))
                {
                    convertedResult = GameConstants.DiamondsFromiAP[i];
                }
                diamondsIapValuesArray[i] = convertedResult;
            }
        }

        if (id < diamondsIapValuesArray.Length)
        {
            return diamondsIapValuesArray[id];
        }

        return 0;
    }

    public static bool EverPlayedMP
    {
        get
        {
            return SaveLoadManager.Instance.GetBool("ever_played_mp", false, false);
        }
        set
        {
            SaveLoadManager.Instance.SetBool("ever_played_mp", value, false);
        }
    }

    public void CollectFirstMPReward()
    {
        if (FirstMP_Reward > 0 && SaveLoadManager.Instance.GetBool("is_played_mp", false, false))
        {
            MoreUtils.WaitForSecondsGlobal(this, 0.5f, () => 
            {
                AudioManager.Instance.PlayOneShoot("diamonds_bonus");            
                Diamonds += FirstMP_Reward;
                SaveLoadManager.Instance.SetBool("is_first_mp_collected", true, false);

                if (Application.loadedLevelName == "MainScene")
                {
                    MainScene.UpdateAllBirbs();
                }
            });            
        }
    }

    public void FacebookClick()
    {
        OpenValtaroFacebook();
    }

    public void TwitterClick()
    {
        OpenValtaroTwitter();
    }

    void checkFBAndTwitter(bool pause)
    {
        if (pause)
        {
            leftApp = true;
        }

        if (waitForLike || waitForFollow)
        {
            if (!pause)
            {
                leftApp = true;

                if (waitForLikeFollowTime + 5f < Time.realtimeSinceStartup)
                {
                    if (waitForLike)
                    {
                        Like();
                    }
                    else if (waitForFollow)
                    {
                        Follow();
                    }
                }

                waitForLike = false;
                waitForFollow = false;
            }
        }
    }

    void OnApplicationPause(bool pause)
    {
        checkFBAndTwitter(pause);

        if (!pause && Application.loadedLevelName == "GameScene")
        {
            GameManager.Instance.UpdateAllBirbs();
        }

        if (Application.loadedLevelName == "GameScene" &&
            GameManager.Instance.IsGameFinished)
        {
            return;
        }

        if (!pause && Application.loadedLevelName == "GameScene" &&
            !GameManager.Instance.IsGamePaused)
        {
            GameManager.Instance.SetPause(true);
        }

        if (!pause && Application.loadedLevelName == "MainScene")
        {
            MainScene.UpdateAllBirbs();
        }

        if (!pause)
        {
            StopCoroutine("OpenFacebookPage");
            StopCoroutine("OpenTwitterPage");
        }

        if (pause)
        {
            StopCoroutine("OpenFacebookPage");
            StopCoroutine("OpenTwitterPage");
        }

        if (!pause)
        {
            InitDailyBonus(SGEDailyBonusPlacement.AppLaunchOrBackground);
        }
    }

    public void InitDailyBonus(SGEDailyBonusPlacement placement)
    {
        SGEDailyBonus.InitDailyBonus(placement, new List<int>(), day3Characters, day7Characters);
    }

    List<int> day3Characters
    {
        get
        {
            List<int> chars = new List<int>();
            for (int i = GameConstants.Day3MinInt; i <= GameConstants.Day3MaxInt; i++)
            {
                if (!IsPlayerUnlocked(i))
                {
                    chars.Add(i);
                }
            }

            return chars;
        }
    }

    List<int> day7Characters
    {
        get
        {
            List<int> chars = new List<int>();
            for (int i = GameConstants.Day7MinInt; i <= GameConstants.Day7MaxInt; i++)
            {
                if (!IsPlayerUnlocked(i))
                {
                    chars.Add(i);
                }
            }

            return chars;
        }
    }

    #region SHARE / BUY


    bool IsFollowed()
    {
        return SaveLoadManager.Instance.GetInt("f", false, 0) != 0;
    }

    void Follow()
    {
        if (IsFollowed() || Application.internetReachability == NetworkReachability.NotReachable) return;

        if (Twitter_Birb > 0)
        {
            Diamonds += Twitter_Birb;
            SaveLoadManager.Instance.SetBool("is_twitter_reward_collected", true, false);
            AudioManager.Instance.PlayOneShoot("diamonds_bonus");
        }
    }

    public void OpenValtaroFacebook()
    {
        StopCoroutine("OpenFacebookPage");
        StartCoroutine("OpenFacebookPage");
    }

    IEnumerator OpenFacebookPage()
    {
        leftApp = false;
        waitForLike = true;
        waitForLikeFollowTime = Time.realtimeSinceStartup;

        Application.OpenURL("fb://page/1000000000000000");
        yield return StartCoroutine(MoreUtils.WaitForRealSeconds(0.5f));
        if (leftApp)
        {
            leftApp = false;
        }
        else
        {
            waitForLike = true;
            waitForLikeFollowTime = Time.realtimeSinceStartup;
            Application.OpenURL("http://www.facebook.com/examplestudio");
        }

        yield return new WaitForFixedUpdate();

    }
    public void OpenValtaroTwitter()
    {
        StopCoroutine("OpenTwitterPage");
        StartCoroutine("OpenTwitterPage");
    }

    IEnumerator OpenTwitterPage()
    {
        leftApp = false;
        waitForFollow = true;
        waitForLikeFollowTime = Time.realtimeSinceStartup;

        Application.OpenURL("twitter://user?id=1000000000");
        yield return StartCoroutine(MoreUtils.WaitForRealSeconds(0.5f));
        if (leftApp)
        {
            leftApp = false;
        }
        else
        {
            waitForFollow = true;
            waitForLikeFollowTime = Time.realtimeSinceStartup;
            Application.OpenURL("https://twitter.com/intent/follow?screen_name=examplestudio");
        }
    }

    bool IsLiked()
    {
        return SaveLoadManager.Instance.GetInt("l", false, 0) != 0;
    }

    void Like()
    {
        if (IsLiked() || Application.internetReachability == NetworkReachability.NotReachable) return;

        if (FB_Birb > 0)
        {
            Diamonds += FB_Birb;
            SaveLoadManager.Instance.SetBool("is_facebook_reward_collected", true, false);
            AudioManager.Instance.PlayOneShoot("diamonds_bonus");
        }
    }

    public void RateMeClick()
    {
        if (Rate_Me_Birb > 0)
        {
            Diamonds += Rate_Me_Birb;
            SaveLoadManager.Instance.SetBool("is_rateme_reward_collected", true, false);
            AudioManager.Instance.PlayOneShoot("diamonds_bonus");
        }

        if (Application.loadedLevelName == "MainScene")
        {
            MainScene.UpdateAllBirbs();
        }

        PluginManager.DisplayAppReviewPage(PluginManager.GetLocalParameter("appId"));
    }
    #endregion

    #region FILE LOAD / SAVE

    public string GetCurrentLBID()
    {
        if (SharedManager.Instance.IsEasyModeSelected())
        {
            return "GC_TowerDash_EasyMode";
        } 

        return "GC_TowerDash_NormalMode";
    }

    public void Clear()
    {
    }

    int diamonds = -1;
    /// <summary>
    /// Diamonds total count
    /// </summary>
    public int Diamonds
    {
        get
        {
            if (diamonds == -1)
            {
                diamonds = SaveLoadManager.Instance.GetInt("Save_DiamondsPath", true, 0);
            }

            return diamonds;
        }

        set
        {
            diamonds = value;
            SaveLoadManager.Instance.SetInt("Save_DiamondsPath", value, true);

            if (OnDiamondsChanged != null)
            {
                OnDiamondsChanged();
            }
        }
    }

    int highscore = -1;
    /// <summary>
    /// Highscore value
    /// </summary>
    public int HighScore
    {
        get
        {
            if (highscore == -1)
            {
                highscore = SaveLoadManager.Instance.GetInt("Save_HighscorePath", true, 0);
            }

            return highscore;
        }

        set
        {
            highscore = value;
            SaveLoadManager.Instance.SetInt("Save_HighscorePath", value, true);
        }
    }

    int lastscore = -1;

    /// <summary>
    /// Last score
    /// </summary>
    public int LastScore
    {
        get
        {
            if (lastscore == -1)
            {
                lastscore = SaveLoadManager.Instance.GetInt("Save_LastscorePath", true, 0);
            }

            return lastscore;
        }

        set
        {
            lastscore = value;
            SaveLoadManager.Instance.SetInt("Save_LastscorePath", value, true);
        }
    }

    int gamesplayed = -1;

    /// <summary>
    /// Number of games played
    /// </summary>
    public int GamesPlayed
    {
        get
        {
            if (gamesplayed == -1)
            {
                gamesplayed = SaveLoadManager.Instance.GetInt("Save_GamesplayedPath", true, 0);
            }

            return gamesplayed;
        }

        set
        {
            gamesplayed = value;
            SaveLoadManager.Instance.SetInt("Save_GamesplayedPath", value, true);
        }
    }

    int selectedPlayerID = -1;
    /// <summary>
    /// ID of selected player character
    /// </summary>
    public int SelectedPlayer
    {
        get
        {
            if (SaveLoadManager.Instance.GetBool("is_first_time_xmas", false, true))
            {
                SaveLoadManager.Instance.SetBool("is_first_time_xmas", false, false);
                SaveLoadManager.Instance.SetInt("Save_SelectedPlayerIDPath", 64, true);
            }

            if (selectedPlayerID == -1)
            {
                selectedPlayerID = SaveLoadManager.Instance.GetInt("Save_SelectedPlayerIDPath", true, 0);
            }

            return selectedPlayerID;
        }

        set
        {
            selectedPlayerID = value;
            SaveLoadManager.Instance.SetInt("Save_SelectedPlayerIDPath", value, true);
        }
    }

    int currentLanguage = -1;
    /// <summary>
    /// Current language index
    /// </summary>
    public int CurrentLanguage
    {
        get
        {
            if (currentLanguage == -1)
            {
                currentLanguage = SaveLoadManager.Instance.GetInt("Save_SelectedLanguagePath", false, 0);
            }

            return currentLanguage;
        }

        set
        {
            currentLanguage = value;
            SaveLoadManager.Instance.SetInt("Save_SelectedLanguagePath", value, false);
        }
    }

    #endregion

    #region CHARACTERS

    public void UnlockAllCharacters(Action<bool> callback)
    {
        IAPManager.Instance.BuyIAP(GameConstants.IAPMap[IAPType.UnlockAll], false, (result) =>
        {
            if (result)
            {
                for (int i = 0; i < 67; i++)
                {
                    SetPlayerLockState(i, true, true);
                }
            }

            callback(result);
        });
    }

    public void AllowPushFromMP()
    {
        System.Action zenviniaAllowPushStart = () =>
        {
            if (ZENVINIAHandler.IsInitialized())
            {
                ZENVINIAHandler.AllowPushStartsGame(true);
            }
            else
            {
                ZENVINIAHandler.ZENVINIAInitializedEvent += () =>
                {
                    ZENVINIAHandler.AllowPushStartsGame(true);
                };
            }
        };

        if (PluginManager.IsPluginManagerReady)
        {
            zenviniaAllowPushStart();
        }
        else
        {
            PluginManager.PluginManagerIsReadyEvent += () =>
            {
                zenviniaAllowPushStart();
            };
        }
    }

    public void HandleAchievementGetCharacters()
    {
        int nrOfUnlocked = 0;
        for (int i = 0; i < 67; i++)
        {
            if (IsPlayerUnlocked(i))
            {
                nrOfUnlocked++;
            }
        }

        AchievementsManager.Instance.ReportProgress(
                   Achievement_Type.GC_ACHI_TowerDash_Hunter,
                   (nrOfUnlocked / 67f) * 100f);
    }

    public void SetPlayerLockState(int index, bool value, bool reportAchivement = true)
    {
        SaveLoadManager.Instance.SetBool("is_player_unlocked_" + index.ToString("D3"), value, true);

        if (reportAchivement)
            HandleAchievementGetCharacters();
    }

    public bool IsPlayerUnlocked(int index)
    {

        if (index == 64 || index == 65 || index == 66)
        {
            return true;
        }

        return SaveLoadManager.Instance.GetBool("is_player_unlocked_" + index.ToString("D3"), true, false);
    }

    public void UnlockEasyMode(Action<bool> callback)
    {
        IAPManager.Instance.BuyIAP(GameConstants.IAPMap[IAPType.EasyMode], false, (result) =>
        {
            if (result)
            {
                SaveLoadManager.Instance.SetBool("is_easy_mode_unlocked", true, true);
            }

            callback(result);
        });
    }

    public bool IsEasyModeUnlocked()
    {
        return SaveLoadManager.Instance.GetBool("is_easy_mode_unlocked", true, false);
    }

    public bool IsEasyModeSelected()
    {
        return SaveLoadManager.Instance.GetBool("is_easy_mode_selected", false, false);
    }

    public void ToggleEasyMode(bool isEasy)
    {
        SaveLoadManager.Instance.SetBool("is_easy_mode_selected", isEasy, false);
    }

    public bool AutoRecordingMicrophone
    {
        get
        {
            return SaveLoadManager.Instance.GetBool("is_auto_recording_microphone", false, false);
        }
        set
        {
            SaveLoadManager.Instance.SetBool("is_auto_recording_microphone", value, false);
        }
    }

    public bool AutoRecording
    {
        get
        {
            return SaveLoadManager.Instance.GetBool("is_auto_recording", false, false);
        }
        set
        {
            SaveLoadManager.Instance.SetBool("is_auto_recording", value, false);
        }
    }

    public int GetDiamondsAmountFromiAP(int index)
    {
        return diamondsIapValues(index);
    }

    public int GetCharacterPrice(int index)
    {
        return CharacterPrice(index);
    }

    public string GetCharacterName(int index)
    {
        return index < GameConstants.CharactersNames.Length ? GameConstants.CharactersNames[index] : "nameless";
    }

    public CharacterBase CreateCharacter(int index, GameObject container, bool isUI = false, int connectedPlayerIndex = -1)
    {
        CharacterBase player = Instantiate(isUI ? CharacterBaseUIPrefab : CharacterBasePrefab);


        if (isUI)
        {
            player.AutoInit_UI = index;
        }
        else
        {
            player.Init(index, isUI, false, connectedPlayerIndex);
        }

        player.transform.parent = container.transform;
        player.transform.localPosition = Vector3.zero;

        if (player.Controller != null)
            player.Controller.HighestScoreReached = 0;

        return player;
    }

    #endregion

    #region BANNERS & INTERSTITIALS & VIDEOS
    public void ShowBannerMainMenu()
    {
        if (Application.loadedLevelName != "MainScene")
        {
            return;
        }

        ShowBottomBanner_MainMenu();
    }

    public void HideBannerMainMenu()
    {
        HideBottomBanner_MainMenu();
    }

    public void ShowBottomBanner_MainMenu()
    {

        if (IsBannersEnabled)
        {
            PluginManager.ShowBannerWithVariant("MENU", BannerPosition.bottom_center);
        }
    }

    public void HideBottomBanner_MainMenu()
    {
        if (IsBannersEnabled)
        {
            PluginManager.HideBanner();
        }
    }

    public void ShowInteractiveIcons_MAINMENU()
    {
        if (!PluginManager.IsInReview())
        {
            PluginManager.RegisterSceneInteractiveIcon((int)SGEInteractiveIconType.MoreGames);
            PluginManager.RegisterSceneInteractiveIcon((int)SGEInteractiveIconType.DailyBonus);
        }
    }

    public void HideInteractiveIcons_MAINMENU()
    {
        if (!PluginManager.IsInReview())
        {
            PluginManager.UnregisterSceneInteractiveIcon((int)SGEInteractiveIconType.MoreGames, 0f);
            PluginManager.UnregisterSceneInteractiveIcon((int)SGEInteractiveIconType.DailyBonus, 0f);
        }
    }

    public void ShowInteractiveIcons_GETDIAMONDS()
    {
    }

    public void HideInteractiveIcons_GETDIAMONDS()
    {
    }

    public void ShowInteractiveIcons_SETTINGS()
    {
    }

    public void HideInteractiveIcons_SETTINGS()
    {
    }

    public void WatchVideo(VIDEO_VARIANTS variant, Action<bool, int> callback)
    {
        PluginManagerBinding.VideoCallback = callback;

        PluginManager.ShowVideoForCoin(variant.ToString());
    }
    #endregion

    #region GAMEPLAY

    public void StartMultiplayerGame_GHOST(bool isChallenged, string primaryData = null, byte[] additionalData = null, bool useTransition = true)
    {
        HideBottomBanner_MainMenu();

        AutoRecording = false;
        GameManager.IsEasyMode = false;
        GameManager.IsPlayingWithGhost = true;
        GameManager.RecordGhost = true;
        AudioManager.Instance.PlayButtonClick();
        GameManager.CurrentGameMode = GameMode.GameMode_SinglePlayer;
        GameManager.isRealyMultiplayer = true;
        MainSceneController.backButtonHelper = false;
        if (isChallenged)
        {
            string addata = additionalData == null ? null : MoreUtils.GetString(additionalData);
            GameManager.GhostPrimaryDATA = primaryData;
            GameManager.GhostAdditionalDATA = addata;
        }
        else
        {
            GameManager.GhostPrimaryDATA = null;
            GameManager.GhostAdditionalDATA = null;
        }

        ScenesManager.Instance.LoadLevel("GameScene", null, TransitionType.CurtainIn, TransitionType.CurtainOut, null, useTransition, true);

        AchievementsManager.Instance.IncreaseProgress(Achievement_Type.GC_ACHI_TowerDash_Beginning, 1);
        AchievementsManager.Instance.IncreaseProgress(Achievement_Type.GC_ACHI_TowerDash_Elite, 1);
        AchievementsManager.Instance.IncreaseProgress(Achievement_Type.GC_ACHI_TowerDash_Master, 1);
        AchievementsManager.Instance.IncreaseProgress(Achievement_Type.GC_ACHI_TowerDash_Imperishable, 1);
    }

    public GameObject LoadingIndicator;

    public void ToggleLoadingIndicator(bool value)
    {
        LoadingIndicator.SetActive(value);
    }

    public static void StartSinglePlayer()
    {
        GameManager.RecordGhost = false;
        GameManager.IsPlayingWithGhost = false;
        AudioManager.Instance.PlayButtonClick();
        GameManager.isRealyMultiplayer = false;
        MainSceneController.backButtonHelper = false;
        GameManager.CurrentGameMode = GameMode.GameMode_SinglePlayer;
        LoadGameScene();
    }

    public static void LoadGameScene()
    {
        SharedManager.Instance.HideBottomBanner_MainMenu();
        SharedManager.Instance.HideBannerMainMenu();
        Instance.HideInteractiveIcons_MAINMENU();
        ScenesManager.Instance.LoadLevel("GameScene", null, TransitionType.CurtainIn, TransitionType.CurtainOut, null, true, false);
    }
    #endregion

    #region IRONSOURCE
    public void ShowMainMenuInterstitialAd()
    {
        if (IsMainMenuInterstitialsEnabled)
        {
            PluginManager.CacheAdWithVariant("MAIN_MENU_AD");
            SET_LAST_INTERSTITIAL_PLACEMENT("MAIN_MENU_AD");
            PluginManager.ShowCachedAdWithVariant("MAIN_MENU_AD");
        }
    }

    public void ShowGameOverInterstitialAd()
    {
        SET_LAST_INTERSTITIAL_PLACEMENT("GAMEOVER_AD");
        PluginManager.ShowCachedAdWithVariant("GAMEOVER_AD");
    }

    public void SET_LAST_INTERSTITIAL_PLACEMENT(string placement)
    {
        if (PluginManagerBinding.IS_READY_TO_SET_INTERSTITIAL)
        {
            PluginManagerBinding.LAST_INTERSTITIAL_PLACEMENT = placement;
            PluginManagerBinding.IS_READY_TO_SET_INTERSTITIAL = false;
        }
    }

    public void ShowBackFromBackgroundInterstitialAd()
    {
        if (IsBackFromBackgroundInterstitialsEnabled &&
            Application.loadedLevelName != "GameScene" &&
            Application.loadedLevelName != "SplashScene" &&
            Application.loadedLevelName != "ClearScene" &&
            !ScenesManager.IsWhileChangingScene)
        {
            SET_LAST_INTERSTITIAL_PLACEMENT("FROM_BACKGROUND");
            PluginManager.ShowCachedAdWithVariant("FROM_BACKGROUND");
        }
    }
    #endregion

    public MainSceneController MainScene;
    public Server CurrentServer;

    public bool hasEnteredLdb = false;

    // Update is called once per frame
    void Update()
    {
    }

    public void UpdateColorController()
    {
        ColorController.SwitchColor(IsEasyModeSelected() ? ColorTheme.Easy : ColorTheme.Normal);
    }

    void Start()
    {
        UpdateColorController();
    }
}
