using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Networking.NetworkSystem;
using Xunit;

namespace Tests
{
	public class LocalMultiplayerTests : GameSession
	{
		// The main menu open on a loopback address of its own, so that another run on this machine
		// is not found.
		void StartMenu()
		{
			Environment.SetEnvironmentVariable("LOCAL_MP_HOST", "127.0." + new System.Random().Next(1, 255) + "." + new System.Random().Next(2, 255));
			Open();
		}

		public override void Dispose()
		{
			if (NetworkConnector.client != null)
				NetworkConnector.client.Stop();
			NetworkConnector.client = null;
			NetworkConnector.Disconnect();
			NetworkTransport.Update();
			base.Dispose();
		}

		static string Text(string name)
		{
			GameObject obj = EngineHost.AllObjects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
			return obj == null ? null : obj.GetComponent<TextMesh>().text;
		}

		// Steps this process (and the other one, given) until the condition holds; false after 20 s.
		static bool Until(Func<bool> condition, Process other = null)
		{
			Stopwatch clock = Stopwatch.StartNew();
			while (clock.Elapsed.TotalSeconds < 20)
			{
				if (other != null && !other.HasExited)
					other.StandardInput.WriteLine("wait 0.2");
				PlayerHost.Run(0.1f);
				if (condition())
					return true;
				Thread.Sleep(20);
			}
			return false;
		}

		// This process is the phone, a second process of the start hosts two rounds.
		[Fact]
		public void PhoneFindsTheHostJoinsPlaysAndIsBackInTheMenuWhenTheHostGoesAway()
		{
			StartMenu();
			Type("wait 1.5");

			// No host: the popup searches, and after 3 s only tells that no game was found.
			Type("tap ConnectAsARemote");
			Assert.Equal("Searching...", Text("ConnectingText"));
			Type("wait 3");
			Assert.Null(Text("ConnectingText"));
			Assert.Equal("No game found", Text("NoGameFoundBody"));

			// Closed, a search of its own shows the same notice after 3 s.
			Type("tap CloseNoGamesAvailablePopupClick", "tap ClientConnectingMenuController.StartSearchingGame");
			Assert.Null(Text("NoGameFoundBody"));
			Type("wait 3");
			Assert.Equal("No game found", Text("NoGameFoundBody"));

			string lost = null;
			NetworkConnector.client.onPlayerDiedRecieved += () => lost = Text("Status");

			ProcessStartInfo start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Player.dll") + "\"");
			start.RedirectStandardInput = true;
			start.RedirectStandardOutput = true;
			start.Environment["PLAYERPREFS_PATH"] = Path.GetTempFileName();
			StringBuilder hostOutput = new StringBuilder();
			Process host = Process.Start(start);
			host.OutputDataReceived += (s, e) => { lock (hostOutput) hostOutput.AppendLine(e.Data); };
			host.BeginOutputReadLine();
			try
			{
				// The host comes up: the open popup joins it, the lobby shows connected and the avatar.
				host.StandardInput.WriteLine("tap HostAGame");
				Assert.True(Until(() => Text("Status") == "Connected!", host), "connected");
				Assert.True(Until(() => EngineHost.AllObjects.Any(o => o.name.StartsWith("Character_Full_") && o.activeInHierarchy && o.transform.parent.name == "ClientAvatarContainer"), host), "avatar");
				Assert.Null(Text("NoGameFoundBody"));

				// The round starts; this phone's touch throws its player's rope on the host.
				host.StandardInput.WriteLine("tap HostGameMenuController.StartGame");
				Assert.True(Until(() => Text("Status") == "", host), "game started");
				Type("touch", "release");
				Assert.True(Until(() => { lock (hostOutput) return hostOutput.ToString().Contains("[Sound] throw_"); }, host), "touch reached the host");

				host.StandardInput.WriteLine("trigger ScoreLane2");
				Assert.True(Until(() => Text("ClientScore") == ": 2" && Text("ClientRanking") == ": 1", host), "score and ranking");

				host.StandardInput.WriteLine("hit Obstacle2");
				Assert.True(Until(() => lost != null && Text("Status") == "Wait for the game\nto start", host), "died, game ended");
				Assert.Equal("You Lost!\nWait for the game to finish", lost);

				// Round 2, once the host is hosting again: the phone hears its score from the start.
				host.StandardInput.WriteLine("wait 5");
				host.StandardInput.WriteLine("tap HostGameMenuController.StartGame");
				Assert.True(Until(() => Text("Status") == "" && Text("ClientScore") == ": 0", host), "round 2 starts at 0");

				// The host goes away: back to the main menu.
				host.StandardInput.WriteLine("quit");
				Assert.True(Until(() => Text("Button_HostAGame") != null && Text("Status") == null), "back in the menu");
				Assert.True(host.WaitForExit(10000));
				Assert.DoesNotContain("[Error]", hostOutput.ToString());
			}
			finally
			{
				if (!host.HasExited)
					host.Kill();
			}
		}
	
		static NetworkClient Phone(Action<int> onScore = null)
		{
			NetworkClient phone = new NetworkClient();
			if (onScore != null)
				phone.RegisterHandler(NetworkConnector.ScoreMsg, m => onScore(m.ReadMessage<IntegerMessage>().value));
			phone.Connect(NetworkConnector.HostAddress, NetworkConfiguration.connectionPort);
			return phone;
		}

		// The host: a phone that leaves the lobby leaves the list; one that leaves during a round
		// loses its player and the others keep their index, so each still hears its own score.
		[Fact]
		public void PhonesLeavingTheLobbyOrARound()
		{
			StartMenu();
			Type("tap HostAGame");
			NetworkClient first = Phone();
			NetworkClient second = Phone();
			Assert.True(Until(() => Text("HostGameStep") == "2/3 players\nWaiting for more"));
			first.Disconnect();
			Assert.True(Until(() => Text("HostGameStep") == "1/3 players\nWaiting for more"));
			int score = -1;
			first = Phone(value => score = value);
			Assert.True(Until(() => NetworkConnector.server.Clients.Count == 2));

			Type("tap HostGameMenuController.StartGame");
			Assert.True(Until(() => GameManager.Instance != null && GameManager.Instance.IsGameStarted));
			CharacterBase[] players = GameManager.Instance.GetPlayers;
			second.Disconnect();
			Assert.True(Until(() => players[0].Controller.IsDead));
			Assert.Equal(2, NetworkConnector.server.Clients.Count);
			EngineHost.SendTrigger(players[1].gameObject, GameObject.Find("ScoreLane2"));
			Assert.True(Until(() => score == 2));
			first.Disconnect();
			Assert.True(Until(() => Text("HostGameStep") == "Waiting for players"));
			Assert.Empty(NetworkConnector.server.Clients);
		}
	}
}
