using System;
using System.IO;
using System.Linq;
using InControl;
using UnityEngine;
using Xunit;

namespace Tests
{
	// The game run through the start, as a player types to it: a clean engine and game statics, a
	// save and remote parameters from files, the console captured. A session must end with no
	// "[Error]" logged (Dispose fails the test otherwise).
	public class GameSession : IDisposable
	{
		readonly TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		static readonly System.Collections.Generic.List<string> temps = new System.Collections.Generic.List<string>();

		// The save file (a fresh one unless given), the remote parameters and the challenge the
		// asynchronous multiplayer service holds (JSON texts, none if null); then MainScene opens.
		protected void Open(string remoteParams = null, string prefsPath = null, string challenge = null)
		{
			EngineHost.Reset();
			Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefsPath ?? Temp("{}"));
			Environment.SetEnvironmentVariable("REMOTE_PARAMS_PATH", Temp(remoteParams));
			Environment.SetEnvironmentVariable("ZENVINIA_CHALLENGE_PATH", Temp(challenge));
			GameManager.RecordGhost = GameManager.IsPlayingWithGhost = GameManager.IsImmortal = false;
			GameManager.GhostPrimaryDATA = GameManager.GhostAdditionalDATA = null;
			MainSceneController.CounterToShowMPReminder = 0;
			MainSceneController.LastGameHighScoreReached = false;
			ScenesManager.IsWhileChangingScene = false;
			HostGameMenuController.IsAfterGame = false;
			ColorController.CurrentTheme = ColorTheme.Normal;
			InputManager.IsAppleTVInput = false;
			PluginManager.Shown.Clear();
			PluginManager.ReportedAchievements.Clear();
			Console.SetOut(output);
			PlayerHost.Start();
		}

		// A new file holding the text, or null for no text.
		protected static string Temp(string text)
		{
			if (text == null)
				return null;
			string path = Path.GetTempFileName();
			File.WriteAllText(path, text);
			temps.Add(path);
			return path;
		}

		// Runs typed commands; returns everything printed since Open.
		protected string Type(params string[] lines)
		{
			foreach (string line in lines)
				PlayerHost.Execute(line);
			return output.ToString();
		}

		protected static SharedManager Shared
		{
			get { return SharedManager.Instance; }
		}

		protected static GameObject Find(string name)
		{
			return EngineHost.AllObjects.First(o => o.name == name);
		}

		// What the action prints.
		public static string Capture(Action action)
		{
			TextWriter old = Console.Out;
			StringWriter writer = new StringWriter();
			Console.SetOut(writer);
			try
			{
				action();
			}
			finally
			{
				Console.SetOut(old);
			}
			return writer.ToString();
		}

		public virtual void Dispose()
		{
			Console.SetOut(console);
			temps.ForEach(File.Delete);
			temps.Clear();
			string text = output.ToString();
			Assert.True(!text.Contains("[Error]"), text);
		}
	}
}
