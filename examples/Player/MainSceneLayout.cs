// MainScene as the engine would load it: its objects, their components and how their fields point.
// Containers a designer leaves hidden start inactive; the popups' controllers show them.
using System.Collections.Generic;
using UnityEngine;
using static Layout;

/// <summary>
/// Builds the menu scene in one static pass, in dependency order. The two static fields only matter
/// during Build: Window and Button read them to register windows and to pick a button's default
/// target.
/// </summary>
public static class MainSceneLayout
{
    /// <summary>
    /// Holds MainSceneController and is the target of every Button that names no other. It is
    /// assigned before the first Button call in Build, so no button is left without a target.
    /// </summary>
    static GameObject controllerObject;
    /// <summary>
    /// Every MenuNavWindow made by Window, in creation order. At the end of Build the list is
    /// handed to MenuNavManager and walked to bake the button connections.
    /// </summary>
    static List<MenuNavWindow> windows;

    public static void Build()
    {
        // A fresh list for each Build, so windows from an earlier load of the scene are not
        // carried into this one.
        windows = new List<MenuNavWindow>();

        // The manager first: its Awake makes the immortal managers before the menu wakes.
        Obj("ImmortalManagerHelper").AddComponent<ImmortalManagerHelper>().immortalPrefab = ManagerPrefab.Prefab;

        controllerObject = Obj("MainSceneController");
        MainSceneController main = controllerObject.AddComponent<MainSceneController>();
        // One material shared by the menu controller and the selected character's rope line, which
        // gets it below as its sharedMaterial.
        main.LineRendererUIMaterial = new Material();
        Obj("Main Camera").AddComponent<Camera>();

        // Top HUD and the local scores.
        main.DiamondsTopHUD = Obj("DiamondsTopHUD", null, 0f, 9f);
        main.DiamondsLabel = Text("DiamondsLabel", main.DiamondsTopHUD, "0");
        main.LocalScoresContainer = Obj("LocalScoresContainer", null, 0f, 5f);
        main.YourScoreLabel = Text("YourScoreLabel", main.LocalScoresContainer, "", 0f, 1f);
        main.BestScoreLabel = Text("BestScoreLabel", main.LocalScoresContainer, "", 0f, 0f);
        main.GamesPlayedLabel = Text("GamesPlayedLabel", main.LocalScoresContainer, "", 0f, -1f);
        // Created inactive (the last argument), so the badge and the particles under it stay
        // hidden until something activates the badge.
        main.HighScoreBadge = Obj("HighScoreBadge", main.LocalScoresContainer, 2f, 0f, false);
        Text("HighScoreBadgeText", main.HighScoreBadge, "NEW BEST!");
        main.HighScoreBadgeParticles = Obj("HighScoreBadgeParticles", main.HighScoreBadge).AddComponent<ParticleSystem>();

        // The main menu: its content, the selected character and the bottom bar, one pad window.
        main.BasicMainMenu = Obj("BasicMainMenu");
        // The first window made and the only one started active; it is also given to
        // MenuNavManager as defaultWindow at the end.
        main.MenuNav_MAIN_MENU = Window("MenuNav_MAIN_MENU", main.BasicMainMenu, WindowType.MAIN_MENU, true);
        main.BasicContent = Obj("BasicContent", main.MenuNav_MAIN_MENU);
        GameObject content = Obj("MainMenuContent_Basic", main.BasicContent);
        main.MainMenuContent_Basic = content.AddComponent<PopupController>();
        // Button walks up from MainMenuContent_Basic through BasicContent to MenuNav_MAIN_MENU,
        // the first ancestor with a MenuNavWindow. This is the first button there, so it becomes
        // that window's default and current button.
        main.Button_Singleplayer = Button("Button_Singleplayer", content, -1.5f, 2f, "SINGLE PLAYER", "SingePlayer").AddComponent<tk2dUIItem>();
        GameObject multiplayer = Button("Button_Multiplayer", content, 1.5f, 2f, "MULTIPLAYER", "Ghost_MultiplayerClickPublic");
        main.Button_Multiplayer = multiplayer.AddComponent<tk2dUIItem>();
        // One reward badge, placed on the multiplayer button.
        main.FirstMPBirbs = new[] { Birb("FirstMPBirb", multiplayer) };
        Button("Button_HostAGame", content, 1.5f, 0.5f, "HOST A GAME", "HostAGame");

        // No caption, so no TextMesh is added to the button itself. Its visible text lives in the
        // locked and unlocked children below.
        GameObject easyMode = Button("EasyModeButton", content, -1.5f, 0.5f, null, "EasyMode");
        main.EasyModeButton_Locked_Basic = Obj("EasyModeButton_Locked_Basic", easyMode);
        Text("EasyModeLockedCaption", main.EasyModeButton_Locked_Basic, "EASY MODE (LOCKED)");
        main.EasyModeButton_Unlocked_Basic = Obj("EasyModeButton_Unlocked_Basic", easyMode);
        // Easy sits at y 0.25 and Normal at y -0.25 inside the unlocked child. The highlight below
        // is placed at y -0.25, so it starts on the Normal entry.
        main.ModeSelection_Basic = new[]
        {
            Text("ModeSelection_Easy", main.EasyModeButton_Unlocked_Basic, "EASY", 0f, 0.25f).gameObject,
            Text("ModeSelection_Normal", main.EasyModeButton_Unlocked_Basic, "NORMAL", 0f, -0.25f).gameObject
        };
        main.ModeSelection_Highlight_Basic = Obj("ModeSelection_Highlight_Basic", main.EasyModeButton_Unlocked_Basic, -0.8f, -0.25f);
        // An empty array, so no elements are recolored for the selected mode.
        main.ElementsToColor_ModeSelected_Basic = new GameObject[0];

        // The rotating offer: rate me, Facebook, Twitter, video (the order the controller counts).
        main.WatchContent = Obj("WatchContent", content, 0f, -1f);
        // Kept as locals because the settings section later hangs reward badges on these same
        // items.
        GameObject rateMe = Text("Rotated_RateMe", main.WatchContent, "RATE ME").gameObject;
        GameObject facebook = Text("Rotated_Facebook", main.WatchContent, "LIKE US").gameObject;
        GameObject twitter = Text("Rotated_Twitter", main.WatchContent, "FOLLOW US").gameObject;
        GameObject video = Text("Rotated_WatchVideo", main.WatchContent, "WATCH VIDEO").gameObject;
        main.RotatedItems = new[] { rateMe, facebook, twitter, video };

        // A copy of the menu character prefab, not the prefab itself. It is re-parented to a
        // pedestal 3 units below BasicMainMenu. Its local position is then zeroed, so it sits
        // exactly on the pedestal.
        main.SelectedCharacterDecoration = Object.Instantiate(CharacterPrefabs.UI);
        main.SelectedCharacterDecoration.name = "SelectedCharacterDecoration";
        main.SelectedCharacterDecoration.AutoInit_UI = 0;
        main.SelectedCharacterDecoration.transform.parent = Obj("CharacterPedestal", main.BasicMainMenu, 0f, -3f).transform;
        main.SelectedCharacterDecoration.transform.localPosition = Vector3.zero;
        main.SelectedCharacterDecoration.Line_UI.sharedMaterial = main.LineRendererUIMaterial;

        // Bottom bar: settings, characters, diamonds, leaderboards, achievements, more games, home.
        main.BottomBar_Basic = Obj("BottomBar_Basic", main.MenuNav_MAIN_MENU, 0f, -7.5f);
        main.GetCharactersButtonContainer = Obj("GetCharactersButtonContainer", main.BottomBar_Basic);
        // Seven entries in this order: settings, characters container, diamonds, leaderboards,
        // achievements, more games, home. The last four are plain objects without MenuNavButton,
        // so pad navigation does not reach them.
        main.iOSBottomButtons = new[]
        {
            Button("BottomButton_Settings", main.BottomBar_Basic, -3f, 0f, "SETTINGS", "Settings"),
            main.GetCharactersButtonContainer,
            Button("BottomButton_GetDiamonds", main.BottomBar_Basic, 3f, 0f, "DIAMONDS", "GetDiamonds"),
            Obj("BottomButton_Leaderboards", main.BottomBar_Basic, -1.5f, 1f),
            Obj("BottomButton_Achievements", main.BottomBar_Basic, 1.5f, 1f),
            Obj("BottomButton_MoreGames", main.BottomBar_Basic, 4.5f, 1f),
            Obj("BottomButton_Home", main.BottomBar_Basic, -4.5f, 1f)
        };
        // The characters button goes inside its container; the container, not the button, is what
        // the bottom-button array holds.
        Button("BottomButton_GetCharacters", main.GetCharactersButtonContainer, 0f, 0f, "CHARACTERS", "GetCharacters");
        // Index 5 of the array is BottomButton_MoreGames, at (4.5, 1), so the caption object is
        // placed under it.
        main.MoreGamesObject = Obj("MoreGamesObject", main.iOSBottomButtons[5]);
        Text("MoreGamesCaption", main.MoreGamesObject, "MORE GAMES");
        main.ButtonShareContainer = Obj("ButtonShareContainer", main.BottomBar_Basic, 0f, 1f);

        // Created inactive and outside the main-menu window, like the TV bottom bar below.
        main.TVOSContent = Obj("TVOSContent", null, 0f, 0f, false);
        main.MainMenuContent_TV = Obj("MainMenuContent_TV", main.TVOSContent).AddComponent<PopupController>();
        main.BottomBar_TV = Obj("BottomBar_TV", null, 0f, -7.5f, false);
        main.LeftRightObjects = new[] { Obj("LeftWall", null, 0f, 0f), Obj("RightWall", null, 0f, 0f) };

        // Characters screen.
        main.GetCharactersContainer = Popup("GetCharactersContainer");
        main.CharactersMenu = Obj("CharactersMenu", main.GetCharactersContainer).AddComponent<GetCharactersMenuController>();
        // Active by itself, but inside the hidden popup. Its first Button, Characters_Back,
        // becomes its default.
        GameObject charactersWindow = Window("MenuNav_GET_CHARACTERS", main.GetCharactersContainer, WindowType.GET_CHARACTERS);
        main.MenuNav_GET_CHARACTERS = charactersWindow;
        Button("Characters_Back", charactersWindow, -3f, -6f, "BACK", "BackFromGetCharacters");
        Button("Characters_GetDiamonds", charactersWindow, 3f, -6f, "GET DIAMONDS", "GetDiamonds");

        // Diamond store.
        main.GetDiamondsContainer = Popup("GetDiamondsContainer");
        // The store controller sits on the popup container itself, which the pack, unlock-all and
        // language buttons name as their target.
        GetDiamondsMenuController store = main.GetDiamondsContainer.AddComponent<GetDiamondsMenuController>();
        main.MenuNav_GET_DIAMONDS = Window("MenuNav_GET_DIAMONDS", main.GetDiamondsContainer, WindowType.GET_DIAMONDS);
        store.ClientContent = Obj("ClientContent", main.MenuNav_GET_DIAMONDS);
        store.AppleTVContent = Obj("AppleTVContent", main.GetDiamondsContainer, 0f, 0f, false);
        // Parallel to the label arrays: index i of prices fills the price text of pack i.
        string[] prices = { "$0.99", "$4.99", "$9.99", "$19.99" };
        store.DiamondsLabels_Basic = new TextMesh[4];
        store.DiamondsRealPrice_Basic = new TextMesh[4];
        for (int i = 0; i < 4; i++)
        {
            // The packs are 3 units apart. i = 0 gives x = -4.5 and handler iApClick_01; i = 3
            // gives x = 4.5 and iApClick_04. Each pack targets the store container rather than the
            // main controller.
            GameObject pack = Button("DiamondPack" + (i + 1), store.ClientContent, -4.5f + 3f * i, 2f, null, "iApClick_0" + (i + 1), main.GetDiamondsContainer);
            store.DiamondsLabels_Basic[i] = Text("DiamondPack" + (i + 1) + "_Amount", pack, "", 0f, 0.3f);
            store.DiamondsRealPrice_Basic[i] = Text("DiamondPack" + (i + 1) + "_Price", pack, prices[i], 0f, -0.3f);
        }
        // The TV label arrays are left empty.
        store.DiamondsLabels_TV = new TextMesh[0];
        store.DiamondsRealPrice_TV = new TextMesh[0];
        store.UnlockAllContent = Button("UnlockAll", store.ClientContent, 0f, 0f, "UNLOCK ALL CHARACTERS", "UnlockAll", main.GetDiamondsContainer);
        // The back and characters buttons target the main controller, unlike the packs.
        store.LeftBtnContent = Button("Store_Back", store.ClientContent, -1.15f, -2f, "BACK", "BackFromGetDiamonds");
        store.RightBtnContent = Button("Store_GetCharacters", store.ClientContent, 1.15f, -2f, "CHARACTERS", "GetCharacters");

        // Settings and language selection.
        main.SettingsMenuContainer = Popup("SettingsMenuContainer");
        // Unlike the other popups, the settings controller sits on the container itself.
        main.SettingsMenuContainer.AddComponent<SettingsMenuController>();
        GameObject settings = Window("MenuNav_SETTINGS_MENU", main.SettingsMenuContainer, WindowType.SETTINGS_MENU);
        main.MenuNav_SETTINGS_MENU = settings;
        // The first Button in the settings window, so it becomes that window's default.
        Button("Settings_Language", settings, 0f, 3f, "LANGUAGE", "LanguageSelection", main.SettingsMenuContainer);
        // Each badge array pairs a badge on a rotating offer item with one on the matching
        // settings button. Button returns the button object, which becomes the badge's parent.
        main.FacebookBirbs = new[] { Birb("FacebookBirb", facebook), Birb("Settings_FacebookBirb", Button("Settings_Facebook", settings, -3f, 1.5f, "LIKE", "FaceboolLike")) };
        main.TwitterBirbs = new[] { Birb("TwitterBirb", twitter), Birb("Settings_TwitterBirb", Button("Settings_Twitter", settings, 0f, 1.5f, "FOLLOW", "TwitterFollow")) };
        main.RateMeBirbs = new[] { Birb("RateMeBirb", rateMe), Birb("Settings_RateMeBirb", Button("Settings_RateMe", settings, 3f, 1.5f, "RATE ME", "RateMe")) };
        // The video offer has no settings button, so its array holds one badge.
        main.WatchVideoBirbs = new[] { Birb("WatchVideoBirb", video) };
        main.RedeemObject = Button("Settings_Redeem", settings, -1.5f, 0f, "REDEEM", "Redeem");
        Button("Settings_Back", settings, 0f, -1.5f, "BACK", "BackFromSettingsMenu");

        main.LanguageSelectionContainer = Popup("LanguageSelectionContainer");
        LanguageSelectionMenuController languages = main.LanguageSelectionContainer.AddComponent<LanguageSelectionMenuController>();
        // Popup already added this PopupController, so GetComponent finds it.
        languages.PopupControl = main.LanguageSelectionContainer.GetComponent<PopupController>();
        main.MenuNav_LANGUAGE_SELECTION = Window("MenuNav_LANGUAGE_SELECTION", main.LanguageSelectionContainer, WindowType.LANGUAGE_SELECTION);
        languages.CurrentLanguageLabel = Text("CurrentLanguageLabel", main.MenuNav_LANGUAGE_SELECTION, "", 0f, 3f);
        Button("Language_Back", main.MenuNav_LANGUAGE_SELECTION, 0f, -3f, "BACK", "BackFromLanguageSelection");

        // Prompts.
        GameObject reminder = Popup("MPReminder");
        main.MPReminder = reminder.AddComponent<MPReminderPopupController>();
        Text("MPReminderText", reminder, "Play with friends in multiplayer!");
        // The popup object itself is dropped; only its controller is kept, and its gameObject is
        // used as the parent of the text.
        main.AffordNewCharacterPopup = Popup("AffordNewCharacterPopup").GetComponent<PopupController>();
        Text("AffordNewCharacterText", main.AffordNewCharacterPopup.gameObject, "You can afford a new character!");

        // Hosting a local game, and this phone as a remote of one.
        main.MenuNav_HOST_A_GAME = Window("MenuNav_HOST_A_GAME", null, WindowType.HOST_A_GAME, false);
        // HostGameLayout adds a MenuNavButton without going through Button, so it sets no default.
        // HostAGame_Back, made next, becomes this window's default button.
        main.HostGameMenu = HostGameLayout.Build(main.MenuNav_HOST_A_GAME);
        Button("HostAGame_Back", main.MenuNav_HOST_A_GAME, 0f, -6f, "BACK", "BackFromHostAGame");

        // Hidden at start; the status text's line break is printed as a space by PlayerHost.Show.
        main.NetworkMenu = Obj("NetworkMenu", null, 0f, 0f, false);
        main.status = Text("Status", main.NetworkMenu, "Wait for the game\nto start", 0f, 3f);
        main.deviceName = Text("DeviceName", main.NetworkMenu, "", 0f, 4f);
        main.ClientAvatarContainer = Obj("ClientAvatarContainer", main.NetworkMenu);
        main.ClientRanking = Text("ClientRanking", main.NetworkMenu, "", -1f, -2f);
        main.ClientScore = Text("ClientScore", main.NetworkMenu, "", 1f, -2f);

        // Active and at the root, but its popups and icons below start hidden.
        GameObject client = Obj("ClientMenuController");
        ClientConnectingMenuController clientMenu = client.AddComponent<ClientConnectingMenuController>();
        main.ClientMenuController = clientMenu;
        // A link back to the menu controller.
        clientMenu.ReferencedMenu = main;
        clientMenu.NoGamesAvailablePopup = Popup("NoGamesAvailablePopup", client).GetComponent<PopupController>();
        main.NoGameFoundBody = Text("NoGameFoundBody", clientMenu.NoGamesAvailablePopup.gameObject, "No game found");
        clientMenu.NoGamesAvailablePopupConnectingContent = Obj("NoGamesAvailablePopupConnectingContent", clientMenu.NoGamesAvailablePopup.gameObject);
        Text("ConnectingText", clientMenu.NoGamesAvailablePopupConnectingContent, "Searching...");
        // Kept only through its PopupController; nothing else is built under it.
        clientMenu.AppleTVGameFoundPopup = Popup("AppleTVGameFoundPopup", client).GetComponent<PopupController>();
        clientMenu.HandObject = Obj("HandObject", client, 0f, 0f, false);
        clientMenu.gameOnTvOsAvalibleIcon = Obj("GameOnTvAvailableIcon", client, 0f, 0f, false);
        // Two wave objects, both active, under the client controller.
        clientMenu.ConnectingWaves = new[] { Obj("ConnectingWave1", client), Obj("ConnectingWave2", client) };

        main.RecordingMenu = Obj("RecordingMenu", null, 0f, 0f, false).AddComponent<RecordingMenuController>();

        // What a shared screenshot shows.
        main.ScreenShotContent = Obj("ScreenShotContent", null, 0f, 0f, false);
        main.SS_Value_YourScore = Text("SS_Value_YourScore", main.ScreenShotContent, "");
        main.SS_Value_BestScore = Text("SS_Value_BestScore", main.ScreenShotContent, "");
        main.SS_Value_GamesPlayed = Text("SS_Value_GamesPlayed", main.ScreenShotContent, "");
        main.CharacterContainer = Obj("CharacterContainer", main.ScreenShotContent);
        // A separate camera inside the hidden screenshot content.
        main.screenshotCamera = Obj("ScreenshotCamera", main.ScreenShotContent).AddComponent<Camera>();

        // Pad navigation over the windows above.
        // The highlight system shows ButtonHighlight; the frame under it follows the selected button.
        GameObject highlight = Obj("ButtonHighlight", null, 0f, 0f, false);
        GameObject navObject = Obj("MenuNavManager");
        MenuNavManager nav = navObject.AddComponent<MenuNavManager>();
        nav.buttonHighlight = highlight;
        nav.highLightControler = Obj("ButtonHighlightFrame", highlight, 0f, 0f, false).AddComponent<HighlightController>();
        // MenuNavManager and ButtonManager share the same HighlightController.
        navObject.AddComponent<ButtonManager>().highlightController = nav.highLightControler;
        // The same list instance that Window filled; a later Build makes a new list and leaves
        // this one to the manager.
        nav.windows = windows;
        nav.defaultWindow = main.MenuNav_MAIN_MENU.GetComponent<MenuNavWindow>();

        // The connections between the buttons, as the designer bakes them in the editor.
        foreach (MenuNavWindow window in windows)
        {
            // Inactive buttons are included (the true argument). This gathers buttons under hidden
            // popups and the hidden host start button into the window's buttonsList.
            window.GetComponentsInChildren<MenuNavButton>(true, window.buttonsList);
            window.MakeButtonsConnections();
        }
    }

    /// <summary>
    /// A hidden popup; its PopupController shows it.
    /// </summary>
    static GameObject Popup(string name, GameObject parent = null)
    {
        // Inactive from the start; the popup's controller is what shows it.
        GameObject obj = Obj(name, parent, 0f, 0f, false);
        obj.AddComponent<PopupController>();
        return obj;
    }

    /// <summary>
    /// A pad window: its buttons are the MenuNavButtons below it.
    /// </summary>
    static GameObject Window(string name, GameObject parent, WindowType type, bool active = true)
    {
        GameObject obj = Obj(name, parent, 0f, 0f, active);
        MenuNavWindow window = obj.AddComponent<MenuNavWindow>();
        window.windowType = type;
        // Registers into the static list. Window must therefore run inside Build, after the list
        // is created.
        windows.Add(window);
        return obj;
    }

    /// <summary>
    /// A button with its caption, its touch area and what the pad's action on it calls (the handler
    /// on the target, the main menu controller unless named).
    /// </summary>
    static GameObject Button(string name, GameObject parent, float x, float y, string caption, string handler, GameObject target = null)
    {
        GameObject obj = Obj(name, parent, x, y);
        // A null caption skips the TextMesh, for buttons whose labels are separate children.
        if (caption != null)
        {
            obj.AddComponent<TextMesh>().text = caption;
        }

        // Every button gets the same 2 by 1 touch area.
        obj.AddComponent<BoxCollider2D>().size = new Vector2(2f, 1f);
        MenuNavButton nav = obj.AddComponent<MenuNavButton>();
        // Falls back to the MainSceneController object when no target is given.
        nav.Target = target != null ? target : controllerObject;
        nav.Handler = handler;

        // The first button of its window is where the pad starts.
        Transform up = obj.transform.parent;
        // The walk starts at the parent and stops at the first ancestor with a MenuNavWindow. Each
        // Button call in Build is under one. A button with no window above it would run up to a
        // null parent and fail there.
        while (up.GetComponent<MenuNavWindow>() == null)
        {
            up = up.parent;
        }

        MenuNavWindow window = up.GetComponent<MenuNavWindow>();
        // Only the first Button made under a window sets its default. For example,
        // Settings_Language becomes the settings default and Settings_Back does not.
        if (window.defaultButton == null)
        {
            // The pad starts on the default button, so current is set to the same one.
            window.defaultButton = window.currentButton = nav;
        }

        return obj;
    }

    /// <summary>
    /// A reward badge on a button: the badge and its reward label.
    /// </summary>
    static BirbController Birb(string name, GameObject parent)
    {
        // Offset (0.8, 0.4) from its parent, so the badge sits at the button's upper right.
        BirbController birb = Obj(name, parent, 0.8f, 0.4f).AddComponent<BirbController>();
        // The badge starts hidden, and the reward label under it is hidden with it.
        birb.Badge = Obj(name + "_Badge", birb.gameObject, 0f, 0f, false);
        birb.RewardLabel = Text(name + "_Reward", birb.Badge, "");
        return birb;
    }
}
