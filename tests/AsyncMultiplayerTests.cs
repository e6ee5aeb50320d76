using UnityEngine;
using Xunit;
using ZENVINIA;

namespace Tests
{
	public class AsyncMultiplayerTests : GameSession
	{
		// J14: the multiplayer tap pays the first-multiplayer reward once, marks multiplayer played
		// and opens the service's screen; a random match there records a ghost, and on a later start
		// a challenge plays against the challenger's ghost.
		[Fact]
		public void MultiplayerTapPaysOnceAndStartsMatches()
		{
			string prefs = Temp("{}");
			string remote = "{\"REWARD_FIRST_MP\":\"50\"}";
			Open(remote, prefs);
			int opened = ZENVINIAManager.Instance.screenShownCount;
			string log = Type("tap Ghost_MultiplayerClickPublic", "wait 1", "tap Ghost_MultiplayerClickPublic", "wait 1", "show");

			Assert.Equal(50, Shared.Diamonds);
			Assert.True(SharedManager.EverPlayedMP);
			Assert.Equal(opened + 2, ZENVINIAManager.Instance.screenShownCount);
			Assert.Contains("ZENVINIAScreen: Multiplayer: StartRandomMatch", log);

			Type("tap ZENVINIAMultiplayerScreen.StartRandomMatch", "wait 1");
			Assert.Equal("GameScene", Application.loadedLevelName);
			Assert.True(GameManager.RecordGhost);
			Assert.Null(GameManager.GhostPrimaryDATA);
			Assert.Equal(100f, PluginManager.ReportedAchievements["GC_ACHI_TowerDash_Beginning"]);
			Assert.Equal(10f, PluginManager.ReportedAchievements["GC_ACHI_TowerDash_Elite"]);

			Open(remote, prefs, "{\"opponentName\":\"Rival\",\"score\":12,\"primaryData\":\"0,0,0,0;1,0.4,2,20\",\"additionalData\":\"0.1;0.3\"}");
			log = Type("tap Ghost_MultiplayerClickPublic", "wait 1", "tap ZENVINIAMultiplayerScreen.StartChallenge", "wait 1", "show");

			Assert.Equal(50, Shared.Diamonds);
			Assert.True(GameManager.IsPlayingWithGhost);
			Assert.Equal("0,0,0,0;1,0.4,2,20", GameManager.GhostPrimaryDATA);
			Assert.Equal("0.1;0.3", GameManager.GhostAdditionalDATA);
			Assert.Contains("GhostText: Rival", log);
			Assert.Equal(20f, PluginManager.ReportedAchievements["GC_ACHI_TowerDash_Elite"]);
		}
	}
}
