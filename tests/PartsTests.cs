using System;
using System.IO;
using System.Linq;
using BRANODEX.Utils;
using InControl;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Tests.GameSession;

namespace Tests
{
	public class PartsTests
	{
		// Messages without a level count as NORMAL; a given level prints when at least LogLevel;
		// warnings pass any level; DEBUG off silences all.
		[Fact]
		public void PMLoggerFiltersByLevel()
		{
			PMLogger.DEBUG = true;
			PMLogger.LogLevel = PMLogLevel.WARNING;
			string output = Capture(() =>
			{
				PMLogger.Log("plain");
				PMLogger.Log("normal", PMLogLevel.NORMAL);
				PMLogger.Log("error", PMLogLevel.ERROR);
				PMLogger.LogWarning("warn");
				PMLogger.LogLevel = PMLogLevel.NORMAL;
				PMLogger.Log("plain again", (UnityEngine.Object)null);
				PMLogger.DEBUG = false;
				PMLogger.LogWarning("silenced");
			});
			PMLogger.DEBUG = true;

			Assert.Equal(new[] { "[Log] LOG INFO : error", "[Warning] LOG WARN : warn", "[Log] LOG INFO : plain again" },
				output.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray());
		}

		// Counters are kept in PlayerPrefs and their running totals reported to the service.
		[Fact]
		public void ZENVINIAStatisticsKeepsAndReportsCounters()
		{
			string prefs = Path.GetTempFileName();
			string other = Path.GetTempFileName();
			Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);

			Assert.Equal(ZENVINIA.PurchaseManager.startRetryAmount, ZENVINIAStatistics.retries);
			ZENVINIAStatistics.retries = 0;
			ZENVINIAStatistics.RandomBattlePlayed();
			ZENVINIAStatistics.RandomBattlePlayed();
			ZENVINIAStatistics.FriendsInvited(3);
			Assert.Equal(2, ZENVINIAHandler.ReportedAchievements[ZENVINIAAchievementType.RandomBattlesOpened]);
			Assert.Equal(3, ZENVINIAHandler.ReportedAchievements[ZENVINIAAchievementType.InvitedFriends]);

			// Another save file holds none of it; going back reads the kept values from the file.
			Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", other);
			Assert.Equal(0, ZENVINIAStatistics.randomBattlesOpened);
			Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
			Assert.Equal(2, ZENVINIAStatistics.randomBattlesOpened);
			Assert.Equal(0, ZENVINIAStatistics.retries);
		}

		static void ColorItem(bool canBeHeldDown, out tk2dUIItem item, out tk2dTextMesh text)
		{
			GameObject obj = new GameObject("Button");
			obj.SetActive(false);
			item = obj.AddComponent<tk2dUIItem>();
			text = obj.AddComponent<tk2dTextMesh>();
			tk2dUITweenColorTextItem tween = obj.AddComponent<tk2dUITweenColorTextItem>();
			tween.uiItem = item;
			tween.ReferencedTextMesh = text;
			tween.onDownColor = Color.red;
			tween.canButtonBeHeldDown = canBeHeldDown;
			obj.SetActive(true);
		}

		static void AssertColor(Color expected, Color actual)
		{
			Assert.Equal(expected.r, actual.r, 3);
			Assert.Equal(expected.g, actual.g, 3);
			Assert.Equal(expected.b, actual.b, 3);
		}

		// A press fades the label to the down colour over tweenDuration, a release fades it back;
		// when the button cannot be held down, the colour returns to rest on its own.
		[Fact]
		public void TweenColorFadesOnPressAndRelease()
		{
			EngineHost.Reset();
			tk2dUIItem item;
			tk2dTextMesh text;
			ColorItem(true, out item, out text);

			EngineHost.Call(item.SimulatePress);
			AssertColor(Color.white, text.color);
			EngineHost.Step(0.05f);
			AssertColor(new Color(1f, 0.5f, 0.5f), text.color);
			EngineHost.Run(0.1f);
			AssertColor(Color.red, text.color);

			EngineHost.Call(item.SimulateRelease);
			EngineHost.Step(0.05f);
			AssertColor(new Color(1f, 0.5f, 0.5f), text.color);
			EngineHost.Run(0.1f);
			AssertColor(Color.white, text.color);

			ColorItem(false, out item, out text);
			EngineHost.Call(item.SimulatePress);
			EngineHost.Run(0.1f);
			AssertColor(Color.red, text.color);
			EngineHost.Run(0.15f);
			AssertColor(Color.white, text.color);
		}

		// Away from tvOS nothing is stored and every read gives its default.
		[Fact]
		public void AppleTVPrefsAwayFromTvOSGivesDefaults()
		{
			AppleTVPrefs.SetInt("level", 5);
			AppleTVPrefs.SetString("name", "x");
			AppleTVPrefs.Synchronize();

			Assert.False(AppleTVPrefs.isAvailable);
			Assert.Equal(0, AppleTVPrefs.GetInt("level"));
			Assert.Equal(7, AppleTVPrefs.GetInt("level", 7));
			Assert.Equal("", AppleTVPrefs.GetString("name"));
			Assert.Equal("d", AppleTVPrefs.GetString("name", "d"));
			Assert.Equal(1.5f, AppleTVPrefs.GetFloat("f", 1.5f));
		}

		// The manager made by the first scene's helper is the one left after the next load.
		[Fact]
		public void ImmortalManagerHelperKeepsOneManagerAcrossLoads()
		{
			EngineHost.Reset();
			GameObject prefab = EngineHost.CreatePrefab("Manager");
			foreach (string scene in new[] { "ImmortalA", "ImmortalB" })
			{
				EngineHost.RegisterScene(scene, () =>
				{
					new GameObject("Helper").AddComponent<ImmortalManagerHelper>().immortalPrefab = prefab;
				});
			}

			EngineHost.Call(() => SceneManager.LoadScene("ImmortalA"));
			EngineHost.Step(0.1f);
			GameObject first = GameObject.Find("ImmortalManager");
			EngineHost.Call(() => SceneManager.LoadScene("ImmortalB"));
			EngineHost.Step(0.1f);

			Assert.Single(EngineHost.AllObjects, o => o.name == "ImmortalManager");
			Assert.NotNull(first);
			Assert.Same(first, GameObject.Find("ImmortalManager"));
			Assert.Null(GameObject.Find("Helper"));
		}

		// The left stick turns the cube by 500 degrees a second at full deflection.
		[Fact]
		public void CubeControllerTurnsWithStick()
		{
			EngineHost.Reset();
			GameObject cube = new GameObject("Cube");
			cube.AddComponent<BasicExample.CubeController>();
			InputDevice pad = new InputDevice("Stick");
			pad.LeftStickX = 1f;
			InputManager.AttachDevice(pad);
			try
			{
				EngineHost.Run(0.1f, 0.05f);
			}
			finally
			{
				InputManager.DetachDevice(pad);
			}

			Assert.Equal(310f, cube.transform.eulerAngles.y, 2);
			Assert.Equal(0f, cube.transform.eulerAngles.x, 2);
		}
	}
}
