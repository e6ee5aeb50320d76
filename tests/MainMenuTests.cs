using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	public class MainMenuTests : GameSession
	{
		// A save on disk as an earlier run left it.
		static string Save(string ints = "")
		{
			return Temp("{\"ints\":{" + ints + "}}");
		}

		static MainSceneController Menu
		{
			get { return Shared.MainScene; }
		}

		static bool Shown(GameObject obj)
		{
			return obj.activeInHierarchy;
		}

		// Only the test's own store answer pays for easy mode; the locked button's tap buys it.
		void UnlockEasyModeThroughStore()
		{
			PluginManager.MarkBoughtForTest("easy_mode");
			Type("tap EasyMode");
			Assert.True(Shared.IsEasyModeUnlocked());
		}

		// The labels come from the save, the easy-mode button from its unlock, the reward badges
		// and the more-games button from the remote parameters.
		[Theory]
		[InlineData(false, "{\"REWARD_FACEBOOK\":\"25\",\"ENABLE_MORE_GAMES\":\"true\"}")]
		[InlineData(true, "{}")]
		public void MenuOpensWithSaveAndRemoteParameters(bool easyUnlocked, string remote)
		{
			bool rewards = remote.Contains("REWARD");
			Open(remote, Save("\"Save_DiamondsPath\":1250,\"Save_LastscorePath\":12,\"Save_HighscorePath\":40,\"Save_GamesplayedPath\":3"));
			if (easyUnlocked)
			{
				UnlockEasyModeThroughStore();
				EngineHost.Call(() => SceneManager.LoadScene("MainScene"));
			}
			Type("wait 1");

			Assert.Equal("1 250", Menu.DiamondsLabel.text);
			Assert.Equal(": 12", Menu.YourScoreLabel.text);
			Assert.Equal(": 40", Menu.BestScoreLabel.text);
			Assert.Equal(": 3", Menu.GamesPlayedLabel.text);
			Assert.Equal(!easyUnlocked, Shown(Menu.EasyModeButton_Locked_Basic));
			Assert.Equal(easyUnlocked, Shown(Menu.EasyModeButton_Unlocked_Basic));
			Assert.All(Menu.FacebookBirbs, b => Assert.Equal(rewards, b.Badge.activeSelf));
			if (rewards)
				Assert.Equal("+25", Menu.FacebookBirbs[1].RewardLabel.text);
			Assert.All(Menu.TwitterBirbs, b => Assert.False(b.Badge.activeSelf));
			Assert.Equal(rewards, Shown(Menu.MoreGamesObject));
		}

		// Characters -> store -> back key -> menu; settings -> language (settings hidden) -> back ->
		// settings -> characters -> back button -> menu; settings -> language -> characters -> back key
		// -> menu; the chosen language survives a restart.
		[Fact]
		public void ScreensOpenFromEachOtherAndBackReturns()
		{
			string prefs = Save();
			Open(null, prefs);
			Type("tap GetCharacters");
			Assert.True(Shown(Menu.GetCharactersContainer));
			Type("tap GetDiamonds");
			Assert.False(Shown(Menu.GetCharactersContainer));
			Assert.True(Shown(Menu.GetDiamondsContainer));
			Type("back");
			Assert.False(Shown(Menu.GetDiamondsContainer));
			Assert.True(Menu.MainMenuContent_Basic.IsVisible);
			Assert.Equal(MenuType.MAIN, Menu.CurrentMenu);

			Type("tap Settings", "tap LanguageSelection", "tap SelectLanguage 3");
			Assert.True(Shown(Menu.LanguageSelectionContainer));
			Assert.False(Shown(Menu.SettingsMenuContainer));
			Assert.Equal("German", Menu.LanguageSelectionContainer.GetComponent<LanguageSelectionMenuController>().CurrentLanguageLabel.text);
			Type("back");
			Assert.False(Shown(Menu.LanguageSelectionContainer));
			Assert.True(Shown(Menu.SettingsMenuContainer));
			Type("tap GetCharacters");
			Assert.False(Shown(Menu.SettingsMenuContainer));
			Assert.True(Shown(Menu.GetCharactersContainer));
			Type("tap BackFromGetCharacters");
			Assert.False(Shown(Menu.GetCharactersContainer));
			Assert.True(Menu.MainMenuContent_Basic.IsVisible);
			Type("tap Settings", "tap LanguageSelection", "tap GetCharacters", "back");
			Assert.False(Shown(Menu.SettingsMenuContainer));
			Assert.True(Menu.MainMenuContent_Basic.IsVisible);

			string restarted = Save();
			File.Copy(prefs, restarted, true);
			Open(null, restarted);
			Assert.Equal(3, Shared.CurrentLanguage);
		}

		// Unlocked, the tap toggles the mode, the highlight, the theme and the rope colour.
		[Fact]
		public void EasyModeTapTogglesModeHighlightAndTheme()
		{
			Open(null, Save());
			UnlockEasyModeThroughStore();
			Assert.False(Shared.IsEasyModeSelected());
			Transform highlight = Menu.ModeSelection_Highlight_Basic.transform;
			Assert.Equal(Menu.ModeSelection_Basic[1].transform.localPosition.y, highlight.localPosition.y);

			Type("tap EasyMode");
			Assert.True(Shared.IsEasyModeSelected());
			Assert.True(GameManager.IsEasyMode);
			Assert.Equal(Menu.ModeSelection_Basic[0].transform.localPosition.y, highlight.localPosition.y);
			Assert.Equal(ColorTheme.Easy, ColorController.CurrentTheme);
			Assert.Equal(ColorController.PickThemeColor(ColorTheme.Easy, ColorAccent.Main), Menu.LineRendererUIMaterial.color);

			Type("tap EasyMode");
			Assert.False(GameManager.IsEasyMode);
			Assert.Equal(Menu.ModeSelection_Basic[1].transform.localPosition.y, highlight.localPosition.y);
			Assert.Equal(ColorTheme.Normal, ColorController.CurrentTheme);
		}

		// With diamonds for character 2 the afford prompt shows; on the next opening it stays
		// away, and the reminder, due after MP_REMINDER_INTERVAL games, shows.
		[Fact]
		public void AffordPromptShowsOnceThenMultiplayerReminder()
		{
			Open("{\"MP_REMINDER_INTERVAL\":\"2\"}", Save("\"Save_DiamondsPath\":300"));
			Assert.True(Menu.AffordNewCharacterPopup.IsVisible);
			Assert.False(Shown(Menu.MPReminder.gameObject));

			MainSceneController.CounterToShowMPReminder = 2;
			EngineHost.Call(() => SceneManager.LoadScene("MainScene"));
			Type("wait 1");
			Assert.False(Menu.AffordNewCharacterPopup.IsVisible);
			Assert.True(Shown(Menu.MPReminder.gameObject));
			Assert.Equal(0, MainSceneController.CounterToShowMPReminder);
		}
	}
}
