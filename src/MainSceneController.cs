using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.Networking.NetworkSystem;
using System.Collections.Generic;
using P31;
using ZENVINIA;
using P31RestKit.Purchase;

public class MainSceneController : MonoBehaviour
{
    private const float timeOutToDisplayNoAppleTVGamePopup = 3; 

    public GameObject InteractiveIcon01;
    public GameObject InteractiveIcon02;
    public GameObject InteractiveIcon03;
    public GameObject InteractiveIcon04;
    public GameObject InteractiveIcon05;
    public GameObject InteractiveIcon06;
    public GameObject ButtonShareContainer;

    public static int CounterToShowMPReminder = 0;

    public GameObject DiamondsTopHUD;
    public MenuType CurrentMenu;

    public TextMesh deviceName;
    public TextMesh status;

    public TextMesh DiamondsLabel;

    public TextMesh YourScoreLabel;
    public TextMesh BestScoreLabel;
    public TextMesh GamesPlayedLabel;

    public static bool backButtonHelper = false;
    public tk2dUIItem Button_Multiplayer;
    public tk2dUIItem Button_Singleplayer;

    public GameObject MenuNav_MAIN_MENU;
    public GameObject MenuNav_HOST_A_GAME;
    public GameObject MenuNav_GET_CHARACTERS;
    public GameObject MenuNav_GET_DIAMONDS;
    public GameObject MenuNav_LANGUAGE_SELECTION;
    public GameObject MenuNav_SETTINGS_MENU;

    public GameObject TVOSContent;
    public GameObject BasicContent;

    public GameObject BasicMainMenu;

    public GameObject NetworkMenu;

    public GameObject GetCharactersContainer;
    public GameObject GetDiamondsContainer;


    public GameObject LocalScoresContainer;
    public GameObject LanguageSelectionContainer;
    public GameObject SettingsMenuContainer;

    private GameObject bottomBar;
    public GameObject BottomBar_TV;
    public GameObject BottomBar_Basic;
    public GameObject ClientAvatarContainer;
    public TextMesh NoGameFoundBody;

    public GetCharactersMenuController CharactersMenu;
    public CharacterBase SelectedCharacterDecoration;

    /// <summary>
    /// MAIN MENU ELEMENTS
    /// </summary>
    /// 
    public PopupController MainMenuContent_TV;
    public PopupController MainMenuContent_Basic;

    private PopupController mainMenuContent;
    public GameObject EasyModeButton_Locked_TV;
    public GameObject EasyModeButton_Unlocked_TV;
    public GameObject EasyModeButton_Locked_Basic;
    public GameObject EasyModeButton_Unlocked_Basic;

    private GameObject easyModeButton_Locked;
    private GameObject easyModeButton_Unlocked;

    public GameObject ModeSelection_Highlight_TV;
    public GameObject ModeSelection_Highlight_Basic;

    private GameObject modeSelection_Highlight;
    public GameObject[] ModeSelections_TV;
    public GameObject[] ModeSelection_Basic;
    private GameObject[] modeSelections;

    public GameObject[] ElementsToColor_ModeSelected_TV;
    public GameObject[] ElementsToColor_ModeSelected_Basic;
    private GameObject[] elementsToColor_ModeSelected;
    public GameObject[] iOSBottomButtons;
    public GameObject AppleTVButtonContainer;
    
    public HostGameMenuController HostGameMenu;

    public BirbController[] FacebookBirbs;
    public BirbController[] TwitterBirbs;
    public BirbController[] RateMeBirbs;
    public BirbController[] WatchVideoBirbs;
    public BirbController[] FirstMPBirbs;

    public GameObject MoreGamesObject;
    public GameObject RedeemObject;

    public GameObject[] RotatedItems;
    public GameObject HighScoreBadge;
    public ParticleSystem HighScoreBadgeParticles;

    public GameObject GetCharactersButtonContainer;

    private int currentItem = -1;

    private bool isSetupReady;
    public MPReminderPopupController MPReminder;

    private bool isEasyModeSelected;

    public Material LineRendererUIMaterial;
    public GameObject[] LeftRightObjects;

    public PopupController AffordNewCharacterPopup;

    public ClientConnectingMenuController ClientMenuController;

    private bool tryToConnect;

    private float timer;
    public RecordingMenuController RecordingMenu;

    public TextMesh ClientRanking;
    public TextMesh ClientScore;

    public static int CurrentlyReceivedRanking;
    public static int CurrentlyReceivedScore;

    void Awake()
    {
		SharedManager.Instance.MainScene = this;
    }

    void Start()
    {
        SaveLoadManager.Instance.onCloudLoaded += upDateStart;
        Setup();
    }

    void OnDestroy()
    {
        // The save manager and the plugin outlive this scene: a destroyed menu is not called again.
        if (SaveLoadManager.Instance != null)
        {
            SaveLoadManager.Instance.onCloudLoaded -= upDateStart;
        }

        PluginManager.PluginManagerIsReadyEvent -= updateAllBirbs;
        PluginManager.PluginManagerIsReadyEvent -= updateMoreStuff;
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            Debug.Log("PAUSE");
        }

        if (!pause)
        {
            if (isSetupReady == true)
            {
                SetupEasyModeButton();
                CharactersMenu.RefreshLockState();
                UpdateDiamondsHUD();
            }

            updateMoreStuff();
            handleCurrentRotationItem();
        }
    }

    void OnApplicationQuit()
    {
        Debug.Log("QUIT");
        ExitLobby();
    }

    public static bool LastGameHighScoreReached = false;

    void handleCounterToShowMPReminder()
    {
        if (CounterToShowMPReminder >= SharedManager.MPReminder_Interval)
        {
            CounterToShowMPReminder = 0;
            if (!SharedManager.EverPlayedMP)
            {
                MPReminder.Show();
            }
        }
    }

    public static bool FORCE_SHOW_GET_CHARACTERS_AT_START = false;
    public bool isFromNoDiamondsOnGetCharacter;
    public GameObject WatchContent;

    public TextAsset TEMPORARY_GHOST_PRIMARY_DATA;
    public TextAsset TEMPORARY_GHOST_ADDITIONAL_DATA;

    public void Setup()
    {
        SaveLoadManager.Instance.LoadFromCloud(() =>
        {
            SaveLoadManager.Instance.CloudSave();
        });

        GetDiamondsContainer.GetComponent<PopupController>().SubscribeToOnHide(() =>
        {
            SelectedCharacterDecoration.gameObject.SetActive(true);
        });

        if (PluginManager.IsPluginManagerReady)
        {
            PluginManager.SetGameState(PMGameState.main_menu);
        }
        else
        {
            PluginManager.PluginManagerIsReadyEvent += () =>
            {
                PluginManager.SetGameState(PMGameState.main_menu);
            };
        }

        PluginManager.CacheAdWithVariant("MAIN_MENU_AD");
        PluginManager.CacheAdWithVariant("FROM_BACKGROUND");

        MoreUtils.WaitForSecondsGlobal(this, 1.0f, () =>
        {
            if (PluginManager.IsPluginManagerReady)
            {
                SharedManager.Instance.ShowBannerMainMenu();
            }
            else
            {
                PluginManager.PluginManagerIsReadyEvent += SharedManager.Instance.ShowBannerMainMenu;
            }
        });

        updateAllBirbs();
        PluginManager.PluginManagerIsReadyEvent += updateAllBirbs;
        PluginManager.PluginManagerIsReadyEvent += updateMoreStuff;

        if (!FORCE_SHOW_GET_CHARACTERS_AT_START)
        {
            MoreUtils.WaitForSecondsGlobal(this, 0.1f, () =>
            {
                CharactersMenu.gameObject.SetActive(false);
            });
        }

        bottomBar = BottomBar_Basic;
        mainMenuContent = MainMenuContent_Basic;
        easyModeButton_Locked = EasyModeButton_Locked_Basic;
        easyModeButton_Unlocked = EasyModeButton_Unlocked_Basic;
        modeSelection_Highlight = ModeSelection_Highlight_Basic;
        modeSelections = ModeSelection_Basic;
        elementsToColor_ModeSelected = ElementsToColor_ModeSelected_Basic;

        BottomBar_TV.SetActive(false);
        BottomBar_Basic.SetActive(false);

        bottomBar.SetActive(true);

        if (!FORCE_SHOW_GET_CHARACTERS_AT_START)
        {
            toggleBottomBar(true, false);
        }

        UpdateDiamondsHUD();
        SetupScore();
        SharedManager.Instance.OnDiamondsChanged = UpdateDiamondsHUD;

        if (LocalScoresContainer != null)
        {
            LocalScoresContainer.SetActive(true);
        }

#if UNITY_APPLETV
        bool isTvOS = true;
#else
        bool isTvOS = false;
#endif

        if (NetworkMenu != null)
        {
            NetworkMenu.SetActive(false);
        }

        if (BasicMainMenu != null)
        {
            BasicMainMenu.SetActive(true);
        }

        TVOSContent.SetActive(false);
        BasicContent.SetActive(true);

        if (!isTvOS && !FORCE_SHOW_GET_CHARACTERS_AT_START)
        {
            MoreUtils.WaitForSecondsGlobal(this, 0.0f, () =>
            {
                showMainMenuContent(null, true);
            });
        }

        if (FORCE_SHOW_GET_CHARACTERS_AT_START)
        {
            hideMainMenuContent(null, true);
            toggleBottomBar(false, true);
            ShowGetCharacters(true);
        }

        SetupEasyModeButton();
        isSetupReady = true;
    }

    void upDateStart()
    {
        UpdateDiamondsHUD();
        SetupScore();
        SharedManager.Instance.OnDiamondsChanged = UpdateDiamondsHUD;
    }

    private void showMainMenuAd()
    {
        SharedManager.Instance.ShowMainMenuInterstitialAd();
    }

    public void CloseNoGamesAvailablePopupClick()
    {
        ClientMenuController.SetIsSearchingGame(false);
        ClientMenuController.NoGamesAvailablePopup.HideClick();
    }

	public void UpdateAllBirbs()
	{
		updateAllBirbs();
    }

    void updateAllBirbs()
    {
        int FB_Reward = SharedManager.FB_Birb;
        int T_Reward = SharedManager.Twitter_Birb;
        int RM_Reward = SharedManager.Rate_Me_Birb;
        int V_Reward = SharedManager.Video_Reward;
        int MP_Reward = SharedManager.FirstMP_Reward;

        bool fb_active = FB_Reward > 0;
        bool t_active = T_Reward > 0;
        bool rm_active = RM_Reward > 0;
        bool v_active = V_Reward > 0;
        bool mp_active = MP_Reward > 0;

        if (!PluginManager.IsAnyVideoAdAvaileable(VIDEO_VARIANTS.MENU.ToString()))
        {
            v_active = false;
        }

        if( PluginManager.IsInReview() )
        {
            v_active = false;
        }

        for (int i = 0; i < FacebookBirbs.Length; i++)
        {
            FacebookBirbs[i].ToggleBirb(fb_active, FB_Reward);
        }

        for (int i = 0; i < TwitterBirbs.Length; i++)
        {
            TwitterBirbs[i].ToggleBirb(t_active, T_Reward);
        }

        for (int i = 0; i < RateMeBirbs.Length; i++)
        {
            RateMeBirbs[i].ToggleBirb(rm_active, RM_Reward);
        }

        for (int i = 0; i < WatchVideoBirbs.Length; i++)
        {
            WatchVideoBirbs[i].ToggleBirb(v_active, V_Reward);
        }

        for (int i = 0; i < FirstMPBirbs.Length; i++)
        {
            FirstMPBirbs[i].ToggleBirb(mp_active, MP_Reward);
        }

        if (ZENVINIAHandler.IsLoggedIn() && !ZENVINIAManager.Instance.multiplayerBlocked)
        {
            ButtonShareContainer.SetActive(true);
        }
        else
        {
            ButtonShareContainer.SetActive(false);
        }
    }

    void updateMoreStuff()
    {
        MoreGamesObject.SetActive(SharedManager.IsMoreGamesEnabled && !PluginManager.IsInReview());
    }

    public void EasyMode()
    {
        AudioManager.Instance.PlayButtonClick();

        if (SharedManager.Instance.IsEasyModeUnlocked() == false)
        {
            SharedManager.Instance.UnlockEasyMode((result) =>
            {
                if (result == true)
                {
                    SetupEasyModeButton();
                }
            });
        }
        else
        {
            SharedManager.Instance.ToggleEasyMode(!isEasyModeSelected);
        }

        SetupEasyModeButton();
    }

    public void SetupEasyModeButton()
    {
        isEasyModeSelected = SharedManager.Instance.IsEasyModeSelected();
        bool isUnlocked = SharedManager.Instance.IsEasyModeUnlocked();

        easyModeButton_Locked.SetActive(!isUnlocked);
        easyModeButton_Unlocked.SetActive(isUnlocked);

        if (SharedManager.Instance.IsEasyModeUnlocked() == true)
        {
            modeSelection_Highlight.transform.localPosition = new Vector3(modeSelection_Highlight.transform.localPosition.x,
                modeSelections[(isEasyModeSelected == true) ? 0 : 1].transform.localPosition.y,
                modeSelection_Highlight.transform.localPosition.z);
        }
        else
        {
            isEasyModeSelected = false;
        }

        GameManager.IsEasyMode = isEasyModeSelected;
        setupEasyModeTypeBackground();
    }

    private void setupEasyModeTypeBackground()
    {
        SharedManager.Instance.UpdateColorController();
        LineRendererUIMaterial.color = ColorController.PickThemeColor(SharedManager.Instance.IsEasyModeSelected() ? ColorTheme.Easy : ColorTheme.Normal, ColorAccent.Main);
    }

    public void SetupScore()
    {
        YourScoreLabel.text = ": " + SharedManager.Instance.LastScore.ToString();
        BestScoreLabel.text = ": " + SharedManager.Instance.HighScore.ToString();
        GamesPlayedLabel.text = ": " + SharedManager.Instance.GamesPlayed.ToString();
    }

    private static Color easyModeColor = new Color(30.0f / 255.0f, 158.0f / 255.0f, 168.0f / 255.0f);
    private static Color normalModeColor = new Color(247.0f / 255.0f, 103.0f / 255.0f, 96.0f / 255.0f);

    private static Color easyModeColor_Down = new Color(17.0f / 255.0f, 101.0f / 255.0f, 103.0f / 255.0f);
    private static Color normalModeColor_Down = new Color(159.0f / 255.0f, 72.0f / 255.0f, 64.0f / 255.0f);

    public void SingePlayer()
    {
        SharedManager.StartSinglePlayer();
    }

    public void BackFromHostAGame()
    {
        HostGameMenuController.CurrentStandingGame = 0;
        backFromHostGame();
    }

    void backFromHostGame()
    {
        HostGameMenuController.IsAfterGame = false;
        HostGameMenuController.IsAfterGameBack = false;

        AudioManager.Instance.PlayButtonClick();

        MenuNav_MAIN_MENU.SetActive(true);
        MenuNav_HOST_A_GAME.SetActive(false);

        NetworkConnector.Disconnect();
        SharedManager.Instance.CurrentServer = null;

        if (LocalScoresContainer != null)
        {
            LocalScoresContainer.SetActive(true);
        }

        toggleBottomBar(true);
        SelectedCharacterDecoration.gameObject.SetActive(true);
        showMainMenuContent();
        MoreUtils.WaitForSecondsGlobal(this, 0.1f, () =>
        {
            MenuNavManager.Instance.DeactivateCurrentWindow();
            MenuNavManager.Instance.ActivateWindow(WindowType.MAIN_MENU, 0.0f);
        });    
    }

    public void HostAGame()
    {
        AudioManager.Instance.PlayButtonClick();
        hideMainMenuContent(hostAGameInstant);
    }

    private void hideMainMenuContent(Action callback = null, bool instant = false)
    {
        SharedManager.Instance.HideInteractiveIcons_MAINMENU();

        mainMenuContent.Hide(() =>
        {
            if (callback != null)
            {
                callback.Invoke();
            }
        }, true, iTween.EaseType.easeInBack, instant);
    }

    private void showMainMenuContent(Action callback = null, bool performShowAdInMainMenu = true)
    {
        RedeemObject.SetActive(false);
        updateMoreStuff();

        SharedManager.Instance.ShowBannerMainMenu();

        BackButtonManager.Instance.Clear();
        CurrentMenu = MenuType.MAIN;
        backButtonHelper = true;

        SelectedCharacterDecoration.Line_UI.gameObject.SetActive(false);

        MoreUtils.WaitForSecondsGlobal(this, 0.25f, () =>
        {
            SelectedCharacterDecoration.Line_UI.gameObject.SetActive(true);
        });

        mainMenuContent.Show(() =>
        {
            SharedManager.Instance.ShowInteractiveIcons_MAINMENU();

            if (performShowAdInMainMenu)
            {
                showMainMenuAd();
            }

            if (callback != null)
            {
                callback.Invoke();
            }

            Action zenviniaAllowPushStart = () =>
            {
                if ( ZENVINIAHandler.IsInitialized() )
                {
                    ZENVINIAHandler.AllowPushStartsGame(true);
                }
                else
                {
                    // Subscribed once, however often the menu shows before the service is ready.
                    ZENVINIAHandler.ZENVINIAInitializedEvent -= allowPushStartsGame;
                    ZENVINIAHandler.ZENVINIAInitializedEvent += allowPushStartsGame;
                }
            };

            if ( PluginManager.IsPluginManagerReady )
            {
                zenviniaAllowPushStart.Invoke();
            }
            else
            {
                PluginManager.PluginManagerIsReadyEvent += () =>
                {
                    zenviniaAllowPushStart.Invoke();
                };
            }

            if ( handleShowBuyCharacterPrompt() == false )
            {
                handleCounterToShowMPReminder();
            }

            handleHighScoreBadge();
            SharedManager.Instance.InitDailyBonus(SGEDailyBonusPlacement.GameOver);
        });

        toggleBottomBarLBAchiv(false);
        toggleBottomBarSettings(true);

        handleCurrentRotationItem();
    }

    static void allowPushStartsGame()
    {
        ZENVINIAHandler.AllowPushStartsGame(true);
    }

    private void handleHighScoreBadge()
    {
        if ( LastGameHighScoreReached == true )
        {
            LastGameHighScoreReached = false;
            HighScoreBadge.SetActive(true);
            iTween.ScaleFrom(HighScoreBadge, Vector3.one * 2, 0.5f);
            MoreUtils.WaitForSecondsGlobal(this, 0.25f, () =>
            {
                AudioManager.Instance.PlayOneShoot("highscore");
                HighScoreBadgeParticles.Play();
            });
        }
    }

    private bool handleShowBuyCharacterPrompt()
    {
        if ( SaveLoadManager.Instance.GetBool("is_buy_character_prompt_already_shown", true) == false && SharedManager.Instance.Diamonds >= SharedManager.Instance.GetCharacterPrice(2) )
        {
            SaveLoadManager.Instance.SetBool("is_buy_character_prompt_already_shown", true, true);
            GetCharactersButtonContainer.transform.localPosition = new Vector3(GetCharactersButtonContainer.transform.localPosition.x, GetCharactersButtonContainer.transform.localPosition.y, -20.0f);
            AffordNewCharacterPopup.Show ();
			return true;
        }

		return false;
    }

    public void ClickLink(string parameter)
    {
        Application.OpenURL(parameter);
    }

    private void handleCurrentRotationItem()
    {
        int count = SharedManager.Video_Reward > 0 && PluginManager.IsAnyVideoAdAvaileable(VIDEO_VARIANTS.MENU.ToString()) == true ? RotatedItems.Length : RotatedItems.Length - 1;

        if (currentItem == -1)
        {
            currentItem = UnityEngine.Random.Range(0, count);
        }
        else
        {
            int FB_Reward = SharedManager.FB_Birb;
            int T_Reward = SharedManager.Twitter_Birb;
            int RM_Reward = SharedManager.Rate_Me_Birb;

            currentItem++;
            currentItem = currentItem % count;

            if ( FB_Reward > 0 || T_Reward > 0 || RM_Reward > 0 )
            {
                if ( currentItem == 0 && RM_Reward <= 0 )
                {
                    currentItem++;
                }

                currentItem = currentItem % count;

                if ( currentItem == 1 && FB_Reward <= 0 )
                {
                    currentItem++;
                }

                currentItem = currentItem % count;

                if ( currentItem == 2 && T_Reward <= 0 )
                {
                    currentItem++;
                }

                currentItem = currentItem % count;
            }
            else if (count == RotatedItems.Length)
            {
                currentItem = count - 1;
            }

            currentItem = currentItem % count;
        }

        for (int i = 0; i < RotatedItems.Length; i++)
        {
            RotatedItems[i].SetActive(i == currentItem );    
        }
    }

    private void hostAGameInstant()
    {
        SelectedCharacterDecoration.gameObject.SetActive(false);
        BackButtonManager.Instance.AddBackAction(backFromHostGame);
        MenuNav_MAIN_MENU.SetActive(false);
        MenuNav_HOST_A_GAME.SetActive(true);

        MenuNavManager.Instance.DeactivateCurrentWindow();
        MenuNavManager.Instance.ActivateWindow(WindowType.HOST_A_GAME, 0.0f);

        if (LocalScoresContainer != null)
        {
            LocalScoresContainer.SetActive(false);
        }

        HostGameMenu.HostAGame();
        toggleBottomBar(false);
    }

    public void ConnectAsARemote()
    {
        if (NetworkConnector.client != null)
        {
            if (NetworkConnector.client.ConnectIfAvalible())
            {
                connectToFoundGame();
            }
            else
            {
                NetworkConnector.client.onServerFound += tryToConnectToServer;
                ClientMenuController.ShowNoGameAvailableConnecting();
                timer = timeOutToDisplayNoAppleTVGamePopup;
                tryToConnect = true;
            }
        }
        else
        {
            Debug.LogWarning("Client is null. Autoconnecting to first server found");
        }
    }

    void tryToConnectToServer()
    {
        if(tryToConnect)
        {
            if (NetworkConnector.client.ConnectIfAvalible())
            {
                connectToFoundGame();
            }
        }

        NetworkConnector.client.onServerFound -= tryToConnectToServer;
    }

    void updateTryingToConnect()
    {
        if (tryToConnect)
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                tryToConnect = false;
                ClientMenuController.ShowNoGameAvailable();
            }
        }
    }

    void connectToFoundGame()
    {
        switch (CurrentMenu)
        {
            case MenuType.CHARACTERS:
                HideGetCharacters(null);
                break;

            case MenuType.SETTINGS:
                backFromSettingsMenu(false);
                break;
         
            case MenuType.LANGUAGE:
                LanguageSelectionContainer.GetComponent<LanguageSelectionMenuController>().PopupControl.Hide();
                break;
        }

        ClientMenuController.HideNoGameAvailablePopup();
        tryToConnect = false; 

        if (status != null)
        {
            status.text = Translator.GetString("ConnectingToTV");
        }

        ClientMenuController.HandObject.SetActive(false);

        if (BasicMainMenu != null)
        {
            BasicMainMenu.SetActive(false);
        }

        if (deviceName != null)
        {
            deviceName.text = Social.localUser.userName;
        }

        if (LocalScoresContainer != null)
        {
            LocalScoresContainer.SetActive(false);
        }

        if (ClientAvatarContainer != null)
        {
            ClientAvatarContainer.SetActive(true);
        }

        if (NetworkMenu != null)
        {
            NetworkMenu.SetActive(true);
        }

        toggleBottomBar(false);

        RecordingMenu.SetEnabled(false);
        toggleLeftRightWalls(false);

        CurrentlyReceivedRanking = 0;
        CurrentlyReceivedScore = 0;
        updateClientScore();
    }

    public void PlayerDiedEvent()
    {
        if (status != null)
        {
            status.text = "You Lost!\nWait for the game to finish";
        }

        ClientMenuController.HandObject.SetActive(false);
        Handheld.Vibrate();
    }

    public void OnCurrentRankingReceived(int ranking)
    {
        CurrentlyReceivedRanking = ranking;
        updateClientScore();
    }

    public void OnScoreReceived(int score)
    {
        CurrentlyReceivedScore = score;
        updateClientScore();
    }

    void updateClientScore()
    {
        ClientRanking.text = string.Format(": {0}", CurrentlyReceivedRanking.ToString());
        ClientScore.text = string.Format(": {0}", CurrentlyReceivedScore.ToString());
    }

    public void PlayerIdMessageReceived(IntegerMessage message)
    {
        clearClientAvatar();
        //get proper character data

        GameObject prefab = Resources.Load<GameObject>(string.Format("Prefabs/Characters/_FullCharacters/Character_Full_{0}", message.value.ToString("D3")));
        GameObject avatar = Instantiate<GameObject>(prefab);
        avatar.transform.parent = ClientAvatarContainer.transform;
        avatar.transform.localPosition = Vector3.zero;
    }

    public void ExitLobby()
    {
        AudioManager.Instance.PlayButtonClick();
        if (status != null)
        {
            status.text = "Wait for the game\nto start";
        }

        ClientMenuController.HandObject.SetActive(false);

        Debug.Log("will disocnnect");
        NetworkConnector.Disconnect();

        if (NetworkMenu != null)
        {
            NetworkMenu.SetActive(false);
        }

        if (BasicMainMenu != null)
        {
            BasicMainMenu.SetActive(true);
        }

        if (LocalScoresContainer != null)
        {
            LocalScoresContainer.SetActive(true);
        }

        if (ClientAvatarContainer != null)
        {
            clearClientAvatar();
        }

        toggleBottomBar(true);
        tryToConnect = false;

        RecordingMenu.ChangeAvailability();
        toggleLeftRightWalls(true);
    }

    public void GameEnded()
    {
        if (status != null)
        {
            status.text = "Wait for the game\nto start";
        }

        ClientMenuController.HandObject.SetActive(false);
    }

    void clearClientAvatar()
    {
        for (int i = 0; i < ClientAvatarContainer.transform.childCount; i++)
        {
            Destroy(ClientAvatarContainer.transform.GetChild(i).gameObject);
        }
    }


    public void ChallengeAFriend()
    {
        AudioManager.Instance.PlayButtonClick();
    }

    public void GetCharacters()
    {
        GetCharactersMenuController.IsFromGameManager = false;
        isFromNoDiamondsOnGetCharacter = false;
        AudioManager.Instance.PlayButtonClick();

        if (AffordNewCharacterPopup.IsVisible == true)
            hideAffordNewCharacter();

        switch (CurrentMenu)
        {
            case MenuType.MAIN:
                hideMainMenuContent(() =>
                {
                    ShowGetCharacters();
                });

                break;

            case MenuType.DIAMONDS:
                GetDiamondsContainer.GetComponent<PopupController>().Hide(() =>
                {
                    ShowGetCharacters();
                });

                break;

            case MenuType.SETTINGS:
                SettingsMenuContainer.GetComponent<SettingsMenuController>().Hide(() =>
                {
                    ShowGetCharacters();
                });

                toggleBottomBarSettings(true);
                toggleBottomBarLBAchiv(false);

                break;
            
            case MenuType.LANGUAGE:
                LanguageSelectionContainer.GetComponent<LanguageSelectionMenuController>().PopupControl.Hide(() =>
                {
                    ShowGetCharacters();
                });

                break;
        }

        SharedManager.Instance.HideBannerMainMenu();
    }

    private void hideAffordNewCharacter()
    {
        GetCharactersButtonContainer.transform.localPosition = new Vector3(GetCharactersButtonContainer.transform.localPosition.x, GetCharactersButtonContainer.transform.localPosition.y, 0.0f);
        AffordNewCharacterPopup.Hide();
    }

    public void ShowGetCharacters(bool instant = false)
    {
        CharactersMenu.Init();

        CurrentMenu = MenuType.CHARACTERS;
        backButtonHelper = false;

        toggleLeftRightWalls(false);

        GetCharactersContainer.GetComponent<PopupController>().Show (() => {
            if (AffordNewCharacterPopup.IsVisible == true)
            {
                hideAffordNewCharacter();
            }
        }, null, null, iTween.EaseType.easeOutBack, instant);

        BackButtonManager.Instance.AddBackAction(backFromGetCharacters);

        if (LocalScoresContainer != null)
        {
            LocalScoresContainer.SetActive(false);
        }

        if (TVOSContent != null)
        {
            TVOSContent.SetActive(false);
        }

        WatchContent.SetActive(false);
        SelectedCharacterDecoration.gameObject.SetActive(false);
        MoreUtils.WaitForSecondsGlobal(this, 0.1f, CharactersMenu.Show);
        toggleBottomBar(false);
    }

    public void BackFromGetCharacters()
    {
        backFromGetCharacters();   
    }

    public void HideGetCharacters(Action callback)
    {
        GetCharactersContainer.GetComponent<PopupController>().Hide(() =>
        {
            if ( callback != null )
            {
                callback.Invoke();
            }

            WatchContent.SetActive(true);
        });
    }

    void backFromGetCharacters()
    {
        if (FORCE_SHOW_GET_CHARACTERS_AT_START)
        {
            SingePlayer();
        }
        else
        {
            if (!isFromNoDiamondsOnGetCharacter)
            {
                AudioManager.Instance.PlayButtonClick();
            }

            HideGetCharacters(() =>
            {
                SelectedCharacterDecoration.gameObject.SetActive(true);
                SelectedCharacterDecoration.ReInit(SharedManager.Instance.SelectedPlayer, true);

                TVOSContent.SetActive(false);
                BasicContent.SetActive(true);

                if (LocalScoresContainer != null)
                {
                    LocalScoresContainer.SetActive(true);
                }

                toggleBottomBar(true);

                if (!isFromNoDiamondsOnGetCharacter)
                {
                    toggleLeftRightWalls(true);
                    showMainMenuContent(() =>
                    {
                    });
                }
            });
        }
    }

    private void toggleBottomBarSettings(bool value)
    {
        iTween.ScaleTo(iOSBottomButtons[0].gameObject, value == true ? Vector3.one : Vector3.zero, 0.3f);
        iTween.ScaleTo(iOSBottomButtons[6].gameObject, value == true ? Vector3.zero : Vector3.one, 0.3f);
        iTween.ScaleTo(iOSBottomButtons[5].gameObject, value == true ? Vector3.one : Vector3.zero, 0.3f);
    }

    private void toggleBottomBarLBAchiv(bool value)
    {
        iTween.ScaleTo(iOSBottomButtons[3].gameObject, value == true ? Vector3.one : Vector3.zero, 0.3f);
        iTween.ScaleTo(iOSBottomButtons[4].gameObject, value == true ? Vector3.one : Vector3.zero, 0.3f);
    }

    private void toggleLeftRightWalls(bool value)
    {
        iTween.MoveTo(LeftRightObjects[0].gameObject, iTween.Hash("x", (value == true) ? 0 : -10.0f, "isLocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear.ToString()));
        iTween.MoveTo(LeftRightObjects[1].gameObject, iTween.Hash("x", (value == true) ? 0 : 10.0f, "isLocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear.ToString()));    
    }

    private void toggleBottomBar(bool value, bool instant = false)
    {
        if (instant == true)
        {
            bottomBar.gameObject.transform.localPosition = new Vector3(bottomBar.gameObject.transform.localPosition.x, (value == true) ? -7.5f : -11.0f, bottomBar.gameObject.transform.localPosition.z);
        }
        else
        {
            iTween.MoveTo(bottomBar.gameObject, iTween.Hash("y", (value == true) ? -7.5f : -11.0f, "isLocal", true, "time", 0.5f));
        }

        if (value)
        {
            SharedManager.Instance.ShowBottomBanner_MainMenu();
        }
        else
        {
            SharedManager.Instance.HideBottomBanner_MainMenu();
        }
    }

    public void GetDiamonds()
    {
        AudioManager.Instance.PlayButtonClick();
        UpdateAllBirbs();

        switch (CurrentMenu)
        {
            case MenuType.MAIN:
                hideMainMenuContent(() =>
                {
                    ShowGetDiamonds();
                });

                break;


            case MenuType.CHARACTERS:
                HideGetCharacters(() =>
                {
                    ShowGetDiamonds();
                    toggleBottomBar(true);
                    toggleLeftRightWalls(true);
                });

                break;

            case MenuType.SETTINGS:
                SettingsMenuContainer.GetComponent<SettingsMenuController>().Hide(() =>
                {
                    ShowGetDiamonds();
                });

                break;

            case MenuType.LANGUAGE:
                LanguageSelectionContainer.GetComponent<LanguageSelectionMenuController>().PopupControl.Hide(() =>
                {
                    ShowGetDiamonds();
                });

                break;
        }
    }

    public void ShowGetDiamonds()
    {
        CurrentMenu = MenuType.DIAMONDS;
        backButtonHelper = false;

        if (isFromNoDiamondsOnGetCharacter)
        {
            toggleLeftRightWalls(true);
            toggleBottomBar(true);
        }

        BackButtonManager.Instance.AddBackAction(backFromGetDiamonds);

        if (LocalScoresContainer != null)
        {
            LocalScoresContainer.SetActive(false);
        }

        if (BasicContent != null)
        {
            BasicContent.SetActive(false);
        }

        if (TVOSContent != null)
        {
            TVOSContent.SetActive(false);
        }

        SelectedCharacterDecoration.gameObject.SetActive(false);

        GetDiamondsContainer.GetComponent<PopupController>().Show(() =>
        {
            SharedManager.Instance.ShowInteractiveIcons_GETDIAMONDS();
        });

        GetDiamondsContainer.GetComponent<GetDiamondsMenuController>().Show();

        toggleBottomBarSettings(false);
        toggleBottomBarLBAchiv(true);
    }

    public void BackFromGetDiamonds()
    {
        backFromGetDiamonds();   
    }

    void backFromGetDiamonds()
    {
        SharedManager.Instance.HideInteractiveIcons_GETDIAMONDS();

        AudioManager.Instance.PlayButtonClick();
        GetDiamondsContainer.GetComponent<PopupController>().Hide(() =>
        {
            SelectedCharacterDecoration.gameObject.SetActive(true);

            TVOSContent.SetActive(false);
            BasicContent.SetActive(true);

            if (LocalScoresContainer != null)
            {
                LocalScoresContainer.SetActive(true);
            }

            toggleBottomBar(true);
            showMainMenuContent();
        });

        toggleBottomBarSettings(true);
        toggleBottomBarLBAchiv(false);
    }

    public void LanguageSelection()
    {
        CurrentMenu = MenuType.LANGUAGE;
        backButtonHelper = false;

        BackButtonManager.Instance.AddBackAction(backFromLanguageSelection);

        if (LanguageSelectionContainer != null)
        {
            LanguageSelectionContainer.SetActive(true);
            LanguageSelectionContainer.GetComponent<LanguageSelectionMenuController>().Show();
        }

        if (BasicContent != null)
        {
            BasicContent.SetActive(false);
        }

        if (TVOSContent != null)
        {
            TVOSContent.SetActive(false);
        }
    }

    public void BackFromLanguageSelection()
    {
        backFromLanguageSelection();   
    }

    void backFromLanguageSelection()
    {
        if (LanguageSelectionContainer != null)
        {
            LanguageSelectionContainer.SetActive(false);
        }

        Settings();
    }

    public bool isFromLanguage;

    public void Settings()
    {
        if (!isFromLanguage)
        {
            AudioManager.Instance.PlayButtonClick();
        }

        UpdateAllBirbs();

        hideMainMenuContent(() =>
        {
            ShowSettings();
        });
    }

    public void ShowSettings()
    {
        CurrentMenu = MenuType.SETTINGS;
        backButtonHelper = false;

        BackButtonManager.Instance.AddBackAction(backFromSettingsMenu);
        isFromLanguage = false;

        LocalScoresContainer.SetActive(false);

        RedeemObject.SetActive(SharedManager.IsRedeemCodesVisible);

        if (SettingsMenuContainer != null)
        {
            SettingsMenuContainer.SetActive(true);
            SettingsMenuContainer.GetComponent<SettingsMenuController>().ActionOnShow = () => {
                SharedManager.Instance.ShowInteractiveIcons_SETTINGS();
            };
            SettingsMenuContainer.GetComponent<SettingsMenuController>().Show();
        }

        if (BasicContent != null)
        {
            BasicContent.SetActive(false);
        }

        if (TVOSContent != null)
        {
            TVOSContent.SetActive(false);
        }

        toggleBottomBarSettings(false);
        toggleBottomBarLBAchiv(true);
    }

    public void BackFromSettingsMenu()
    {
        backFromSettingsMenu();   
    }

    void backFromSettingsMenu(bool performShowAdInMainMenu = true)
    {
        SharedManager.Instance.HideInteractiveIcons_SETTINGS();

        RedeemObject.SetActive(false);

        if (SettingsMenuContainer != null)
        {
            SettingsMenuContainer.SetActive(false);
        }

        LocalScoresContainer.SetActive(true);

        TVOSContent.SetActive(false);
        BasicContent.SetActive(true);

        showMainMenuContent(null, performShowAdInMainMenu);

        toggleBottomBarSettings(true);
        toggleBottomBarLBAchiv(false);
    }

    public void FaceboolLike()
    {
        AudioManager.Instance.PlayButtonClick();
        SharedManager.Instance.FacebookClick();
    }

    public void TwitterFollow()
    {
        AudioManager.Instance.PlayButtonClick();
        SharedManager.Instance.TwitterClick();
    }

    public void WatchVideo()
    {
        AudioManager.Instance.PlayButtonClick();
        SharedManager.Instance.WatchVideo(VIDEO_VARIANTS.MENU, (result, value) =>
        {
            if (result == true)
            {
                AudioManager.Instance.PlayOneShoot("diamonds_bonus");
                SharedManager.Instance.Diamonds += value;
            }
        });
    }

    public void RateMe()
    {
        AudioManager.Instance.PlayButtonClick();
        SharedManager.Instance.RateMeClick();
    }

    public void Redeem()
    {
        PluginManager.GetRewardForCode();
    }

    public void MoreGames()
    {
        AudioManager.Instance.PlayButtonClick();
        PluginManager.ShowMoreGames();
    }

    public void Achievements()
    {
        AudioManager.Instance.PlayButtonClick();
        PluginManager.ShowAchievements();
    }

    public void Leaderboards()
    {
        AudioManager.Instance.PlayButtonClick();
        PluginManager.ShowLeaderboard(SharedManager.Instance.GetCurrentLBID());
    }

    public void UpdateDiamondsHUD()
    {
        DiamondsLabel.text = MoreUtils.GetCurrencyString(SharedManager.Instance.Diamonds);
        float xOffset = 0f  + (DiamondsLabel.text.Length - 1) * 0.25f;
        DiamondsTopHUD.transform.localPosition = new Vector3(xOffset, DiamondsTopHUD.transform.localPosition.y, DiamondsTopHUD.transform.localPosition.z);
    }

    void Update()
    {
        updateTryingToConnect();
    }


    public void PerformBack()
    {
        switch (CurrentMenu)
        {
            case MenuType.CHARACTERS:
                BackFromGetCharacters();
                break;

            case MenuType.DIAMONDS:
                BasicContent.SetActive(true);
                LocalScoresContainer.SetActive(true);
                GetDiamondsContainer.GetComponent<PopupController>().Hide(() =>
                {
                    showMainMenuContent();
                });
                break;

            case MenuType.SETTINGS:
                AudioManager.Instance.PlayButtonClick();
                BasicContent.SetActive(true);
                LocalScoresContainer.SetActive(true);
                SettingsMenuContainer.GetComponent<SettingsMenuController>().Hide(() =>
                {
                    showMainMenuContent();
                });
                break;


            case MenuType.LANGUAGE:
                AudioManager.Instance.PlayButtonClick();
                LanguageSelectionContainer.GetComponent<LanguageSelectionMenuController>().PopupControl.Hide(() =>
                {
                    ShowSettings();
                });
                break;
        }
    }

    public void Ghost_MultiplayerClickPublic()
    {
        Ghost_MultiplayerClick();
    }

    void Ghost_MultiplayerClick()
    {
        Debug.Log("MULTI *** BUTTON *** ACTION: CLICK!");
        
        SharedManager.Instance.HideInteractiveIcons_MAINMENU();
        SharedManager.Instance.HideInteractiveIcons_GETDIAMONDS();
        SharedManager.Instance.HideInteractiveIcons_SETTINGS();

        if (ZENVINIAHandler.IsInitialized())
        {
            SaveLoadManager.Instance.SetBool("is_played_mp", true);
            SharedManager.Instance.CollectFirstMPReward();

            SharedManager.EverPlayedMP = true;
            
            ZENVINIAHandler.ShowMultiplayerScreen();
        }
        else
        {
            Debug.Log("!!! ZENVINIA HANDLER NIE JEST ZAINICJONOWANY !!!");
        }
    }

    public void Share()
    {
        ZENVINIAManager.Instance.isControlOnMulti = true;
        ZENVINIAManager.Instance.forceBackToMainMenu = true;
        ZENVINIAManager.Instance.zenviniaScreen.ShowStartNewBattleButton(false);
        ZENVINIAManager.Instance.shouldIgnoreRefreshingBattles = true;
        ZENVINIAManager.Instance.PlayWithFind();
        ZENVINIAManager.Instance.ShowMultiplayerScreen(true);
    }

    private void SaveScreenshotPng()
    {
        StopCoroutine("SaveScreenshot");
        StartCoroutine("SaveScreenshot");
    }

    private IEnumerator SaveScreenshot()
    {
        string pathToImage = string.Empty;

        yield return StartCoroutine(TakingScreenshot2("screenshot.png"));
    }

    public GameObject ScreenShotContent;
    public TextMesh SS_Value_YourScore;
    public TextMesh SS_Value_BestScore;
    public TextMesh SS_Value_GamesPlayed;
    public GameObject CharacterContainer;
    public Camera screenshotCamera;

    private bool forceScreenshot;
    public Texture2D screenshot;

    private IEnumerator TakingScreenshot2(string screenshotName)
    {
        ScreenShotContent.SetActive(true);

        SS_Value_YourScore.text = YourScoreLabel.text;
        SS_Value_BestScore.text = BestScoreLabel.text;
        SS_Value_GamesPlayed.text = GamesPlayedLabel.text;

        for (int i = 0; i < CharacterContainer.transform.childCount; i++)
        {
            Destroy(CharacterContainer.transform.GetChild(i).gameObject);
        }

        GameObject avatarPrefab = Resources.Load<GameObject>(string.Format("Prefabs/Characters/_FullCharacters/Character_Full_{0}", SharedManager.Instance.SelectedPlayer.ToString("D3")));

        GameObject avatar = Instantiate<GameObject>(avatarPrefab);
        avatar.transform.parent = CharacterContainer.transform;
        avatar.transform.localPosition = Vector3.zero;

        avatar.transform.ChangeLayersRecursively("ScreenShotContent");

        yield return MoreUtils.WaitForRealSeconds(0.1f); 

        if (string.IsNullOrEmpty(screenshotName))
        {
            screenshotName = "screenshot.png";
        }

        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject cc = ca.Call<AndroidJavaObject>("getApplicationContext");
        AndroidJavaObject cf = cc.Call<AndroidJavaObject>("getFilesDir");
        string path = cf.Call<string>("getPath");

        string pathToImage = path + "/" + screenshotName;

        int width = 1024;
        int height = 512;

        if (System.IO.File.Exists(pathToImage))
        {
            System.IO.File.Delete(pathToImage);

            do
            {
                yield return new WaitForEndOfFrame();
            }
            while (System.IO.File.Exists(pathToImage) == true);
        }

        screenshotCamera.rect = new Rect(0f, 0f, 1f, 1f);
        yield return new WaitForEndOfFrame();

        RenderTexture rt = new RenderTexture(width, height, 24);
        screenshotCamera.targetTexture = rt;
        screenshot = new Texture2D(width, height, TextureFormat.RGB24, false);
        screenshotCamera.Render();

        yield return new WaitForEndOfFrame();

        RenderTexture.active = rt;
        screenshot.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
        screenshot.Apply();
        screenshotCamera.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);

        byte[] bytes = screenshot.EncodeToPNG();
        ScreenShotContent.SetActive(false);
        System.IO.File.WriteAllBytes(pathToImage, bytes);

        do
        {
            yield return new WaitForEndOfFrame();
        }
        while (System.IO.File.Exists(pathToImage) == false);

        long size = -1;
        bool fileIsSaved = false;

        while (fileIsSaved == false)
        {
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(pathToImage);

            if (fileInfo.Exists == true)
            {
                if (size == fileInfo.Length)
                {
                    fileIsSaved = true;
                }

                size = fileInfo.Length;
            }

            yield return new WaitForEndOfFrame();
        }

        yield break;
    }

    private string shareTxt;
    private string shareTitleString = "Tower Dash";

    private IEnumerator OpenSharingMenu()
    {
        shareTxt = ZENVINIAHandler.shareScoreMessage;
        shareTitleString = ZENVINIAHandler.shareTitle;

        if (string.IsNullOrEmpty(shareTxt))
        {
            shareTxt = "I'm so Addicted to $GAME. It's Awesome. Come Play with Me! $LINK #games #apps";
        }

        if (string.IsNullOrEmpty(shareTitleString))
        {
            shareTitleString = "Come and Play this Awesome Game With Me!";
        }

        string pathToImage = string.Empty;

        string[] shareItems = new string[2];

        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject cc = ca.Call<AndroidJavaObject>("getApplicationContext");
        AndroidJavaObject cf = cc.Call<AndroidJavaObject>("getFilesDir");
        string path = cf.Call<string>("getPath");

        pathToImage = path + "/screenshot.png";

        yield return StartCoroutine(TakingScreenshot2("screenshot.png"));

        shareItems[1] = pathToImage;
        shareItems[0] = shareTxt.Replace("$SCORE", SharedManager.Instance.HighScore.ToString());

        PluginManager.OpenSharePanel(shareItems[0], screenshot, shareTitleString);

        yield break;
    }
}
