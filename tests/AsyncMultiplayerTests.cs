/*
 * Drives the asynchronous multiplayer flow through two game sessions that share one save file, so
 * what the first session stores (the paid reward, the played-multiplayer mark) is what the second
 * one starts from. The inherited Open resets the engine and game statics and reopens MainScene.
 * Type feeds typed commands to the player host and returns all console text since that Open. The
 * second session's challenge is the text found in the first session's challenge file after the
 * round, so the ghost recorded in the first round comes back as the opponent.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using ZENVINIA;

namespace Tests
{
	public class AsyncMultiplayerTests : GameSession
	{
		// The multiplayer tap pays the first-multiplayer reward once, marks multiplayer played
		// and opens the service's screen; a random match there records a ghost that goes to the
		// service with the score at its end, and on a later start that round plays as the challenge.
		[Fact]
		public void MultiplayerTapPaysOnceAndStartsMatches()
		{
			string prefs = Temp("{}");
			string remote = "{\"REWARD_FIRST_MP\":\"50\"}";
			Open(remote, prefs, "{\"opponentName\":\"Rival\",\"score\":12,\"primaryData\":\"0,0,0,0;1,0.4,2,20\",\"additionalData\":\"0.1;0.3\"}");
			// Read after Open, so the check below counts only the screens opened by the two taps.
			int opened = ZENVINIAManager.Instance.screenShownCount;
			string log = Type("tap Ghost_MultiplayerClickPublic", "wait 1", "tap Ghost_MultiplayerClickPublic", "wait 1", "show");

			// Both taps open the screen, but the reward is paid only on the first: 50 diamonds,
			// not 100.
			Assert.Equal(50, Shared.Diamonds);
			Assert.True(SharedManager.EverPlayedMP);
			Assert.Equal(opened + 2, ZENVINIAManager.Instance.screenShownCount);
			Assert.Contains("ZENVINIAScreen: Multiplayer: StartRandomMatch, StartChallenge from Rival (12)", log);

			Type("tap ZENVINIAMultiplayerScreen.StartRandomMatch", "wait 1");
			Assert.Equal("GameScene", Application.loadedLevelName);
			Assert.True(GameManager.RecordGhost);
			// A random match records a new ghost instead of playing one, so no ghost data is
			// loaded.
			Assert.Null(GameManager.GhostPrimaryDATA);
			Assert.Equal(100f, PluginManager.ReportedAchievements["GC_ACHI_TowerDash_Beginning"]);
			Assert.Equal(10f, PluginManager.ReportedAchievements["GC_ACHI_TowerDash_Elite"]);

			// The trigger scores 2 and the obstacle hit ends the round. The wait lets the game
			// return to MainScene and hand the round to the service.
			log = Type("touch", "trigger ScoreLane2", "release", "hit Obstacle1", "wait 2");
			Assert.Equal("MainScene", Application.loadedLevelName);
			ZENVINIAChallenge sent = ZENVINIAManager.Instance.challenge;
			// The expected count comes from what was sent: one ghost frame for each ';'-separated
			// entry of primaryData.
			Assert.Contains("[ZENVINIA] round received: score 2, " + sent.primaryData.Split(';').Length + " ghost frames", log);
			Assert.Equal(2, sent.score);
			Assert.Equal(2, sent.additionalData.Split(';').Length);

			// The path is read before this Open sets the variable again, so it still names the
			// first session's challenge file.
			Open(remote, prefs, File.ReadAllText(Environment.GetEnvironmentVariable("ZENVINIA_CHALLENGE_PATH")));
			log = Type("tap Ghost_MultiplayerClickPublic", "wait 1", "tap ZENVINIAMultiplayerScreen.StartChallenge", "wait 1", "show");

			// With the same save file, the first-multiplayer reward is not paid a second time.
			Assert.Equal(50, Shared.Diamonds);
			Assert.True(GameManager.IsPlayingWithGhost);
			Assert.Equal(sent.primaryData, GameManager.GhostPrimaryDATA);
			Assert.Equal(sent.additionalData, GameManager.GhostAdditionalDATA);
			Assert.Contains("GhostText: Player", log);
			Assert.Equal(20f, PluginManager.ReportedAchievements["GC_ACHI_TowerDash_Elite"]);
		}
	}
}
