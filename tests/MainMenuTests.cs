using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	public class MainMenuTests : IDisposable
	{
		StringWriter output = new StringWriter();

		public void Dispose()
		{
			EngineHost.Reset();
		}

		// A clean engine and the game's statics reset, then the start opens the menu on that save.
		void Open(string prefsPath, string remoteParams = "{}")
		{
			EngineHost.Reset();
			string remote = Path.GetTempFileName();
			File.WriteAllText(remote, remoteParams);
			Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefsPath);
			Environment.SetEnvironmentVariable("REMOTE_PARAMS_PATH", remote);
			MainSceneController.CounterToShowMPReminder = 0;
			MainSceneController.LastGameHighScoreReached = false;
			ColorController.CurrentTheme = ColorTheme.Normal;
			TextWriter original = Console.Out;
			Console.SetOut(output);
			try
			{
				PlayerHost.Start();
			}
			finally
			{
				Console.SetOut(original);
			}
		}

		// A save on disk as an earlier run left it.
		static string Save(string ints = "")
		{
			string path = Path.GetTempFileName();
			File.WriteAllText(path, "{\"ints\":{" + ints + "}}");
			return path;
		}

		void Run(params string[] lines)
		{
			TextWriter original = Console.Out;
			Console.SetOut(output);
			try
			{
				foreach (string line in lines)
					PlayerHost.Execute(line);
			}
			finally
			{
				Console.SetOut(original);
			}
		}

		string Log
		{
			get
			{
				string text = output.ToString();
				Assert.DoesNotContain("[Error]", text);
				return text;
			}
		}

		static MainSceneController Menu
		{
			get { return SharedManager.Instance.MainScene; }
		}

		static bool Shown(GameObject obj)
		{
			return obj.activeInHierarchy;
		}

		// J1: the labels come from the save, the easy-mode button from its unlock, the reward badges
		// and the more-games button from the remote parameters.
		[Theory]
		[InlineData(false, "{\"REWARD_FACEBOOK\":\"25\",\"ENABLE_MORE_GAMES\":\"true\"}")]
		[InlineData(true, "{}")]
		public void MenuOpensWithSaveAndRemoteParameters(bool easyUnlocked, string remote)
		{
			bool rewards = remote.Contains("REWARD");
			Open(Save("\"Save_DiamondsPath\":1250,\"Save_LastscorePath\":12,\"Save_HighscorePath\":40,\"Save_GamesplayedPath\":3,\"is_easy_mode_unlocked\":" + (easyUnlocked ? 1 : 0)), remote);
			Run("wait 1");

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
			Assert.DoesNotContain("[Error]", Log);
		}

		// J2: characters -> store -> back key -> menu; settings -> language -> back -> settings ->
		// characters -> back button -> menu; the chosen language survives a restart.
		[Fact]
		public void ScreensOpenFromEachOtherAndBackReturns()
		{
			string prefs = Save();
			Open(prefs);
			Run("tap GetCharacters");
			Assert.True(Shown(Menu.GetCharactersContainer));
			Run("tap GetDiamonds");
			Assert.False(Shown(Menu.GetCharactersContainer));
			Assert.True(Shown(Menu.GetDiamondsContainer));
			Run("back");
			Assert.False(Shown(Menu.GetDiamondsContainer));
			Assert.True(Menu.MainMenuContent_Basic.IsVisible);
			Assert.Equal(MenuType.MAIN, Menu.CurrentMenu);

			Run("tap Settings", "tap LanguageSelection", "tap SelectLanguage 3");
			Assert.True(Shown(Menu.LanguageSelectionContainer));
			Assert.Equal("German", Menu.LanguageSelectionContainer.GetComponent<LanguageSelectionMenuController>().CurrentLanguageLabel.text);
			Run("back");
			Assert.False(Shown(Menu.LanguageSelectionContainer));
			Assert.True(Shown(Menu.SettingsMenuContainer));
			Run("tap GetCharacters");
			Assert.False(Shown(Menu.SettingsMenuContainer));
			Assert.True(Shown(Menu.GetCharactersContainer));
			Run("tap BackFromGetCharacters");
			Assert.False(Shown(Menu.GetCharactersContainer));
			Assert.True(Menu.MainMenuContent_Basic.IsVisible);
			Assert.DoesNotContain("[Error]", Log);

			string restarted = Save();
			File.Copy(prefs, restarted, true);
			Open(restarted);
			Assert.Equal(3, SharedManager.Instance.CurrentLanguage);
			Assert.DoesNotContain("[Error]", Log);
		}

		// J4: unlocked, the tap toggles the mode, the highlight, the theme and the rope colour.
		[Fact]
		public void EasyModeTapTogglesModeHighlightAndTheme()
		{
			Open(Save("\"is_easy_mode_unlocked\":1"));
			Transform highlight = Menu.ModeSelection_Highlight_Basic.transform;
			Assert.Equal(Menu.ModeSelection_Basic[1].transform.localPosition.y, highlight.localPosition.y);

			Run("tap EasyMode");
			Assert.True(SharedManager.Instance.IsEasyModeSelected());
			Assert.True(GameManager.IsEasyMode);
			Assert.Equal(Menu.ModeSelection_Basic[0].transform.localPosition.y, highlight.localPosition.y);
			Assert.Equal(ColorTheme.Easy, ColorController.CurrentTheme);
			Assert.Equal(ColorController.PickThemeColor(ColorTheme.Easy, ColorAccent.Main), Menu.LineRendererUIMaterial.color);

			Run("tap EasyMode");
			Assert.False(GameManager.IsEasyMode);
			Assert.Equal(Menu.ModeSelection_Basic[1].transform.localPosition.y, highlight.localPosition.y);
			Assert.Equal(ColorTheme.Normal, ColorController.CurrentTheme);
			Assert.DoesNotContain("[Error]", Log);
		}

		// J4, locked: the tap asks the store, which answers unpaid; nothing changes.
		[Fact]
		public void LockedEasyModeGoesToStoreAndGrantsNothing()
		{
			Open(Save());
			Run("tap EasyMode");
			Assert.Contains("purchase of " + GameConstants.IAPMap[IAPType.EasyMode] + " not paid", Log);
			Assert.False(SharedManager.Instance.IsEasyModeUnlocked());
			Assert.False(GameManager.IsEasyMode);
			Assert.True(Shown(Menu.EasyModeButton_Locked_Basic));
			Assert.Equal(ColorTheme.Normal, ColorController.CurrentTheme);
		}

		// J9: single player loads GameScene through ScenesManager; the one manager object goes along.
		[Fact]
		public void SinglePlayerLoadsGameSceneKeepingTheManager()
		{
			Open(Save());
			SharedManager shared = SharedManager.Instance;
			Run("tap SingePlayer", "wait 1");
			Assert.Equal("GameScene", Application.loadedLevelName);
			Assert.False(ScenesManager.IsWhileChangingScene);
			Assert.Same(shared, SharedManager.Instance);
			Assert.Single(EngineHost.AllObjects, o => o.name == "ImmortalManager");
			Assert.DoesNotContain("[Error]", Log);
		}

		// J17: with diamonds for character 2 the afford prompt shows; on the next opening it stays
		// away, and the reminder, due after MP_REMINDER_INTERVAL games, shows.
		[Fact]
		public void AffordPromptShowsOnceThenMultiplayerReminder()
		{
			Open(Save("\"Save_DiamondsPath\":300"), "{\"MP_REMINDER_INTERVAL\":\"2\"}");
			Assert.True(Menu.AffordNewCharacterPopup.IsVisible);
			Assert.False(Shown(Menu.MPReminder.gameObject));

			MainSceneController.CounterToShowMPReminder = 2;
			EngineHost.Call(() => SceneManager.LoadScene("MainScene"));
			Run("wait 1");
			Assert.False(Menu.AffordNewCharacterPopup.IsVisible);
			Assert.True(Shown(Menu.MPReminder.gameObject));
			Assert.Equal(0, MainSceneController.CounterToShowMPReminder);
			Assert.DoesNotContain("[Error]", Log);
		}
	}
}
