using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;
using ZENVINIA;

namespace Tests
{
	public class PlayTests : GameSession
	{
		// The menu open and single player tapped.
		void StartRound(string remoteParams = null)
		{
			Open(remoteParams);
			Type("tap SingePlayer", "wait 1");
		}

		static PlayerController Player
		{
			get { return GameManager.Instance.GetPlayers[0].Controller; }
		}

		// Single player loads GameScene through ScenesManager; the one manager object goes along.
		// The first touch starts the round and throws the rope up-left at the nearest obstacle (a
		// moving one, which the rope's end follows), drawn from the left hand; release lets go; the
		// next throw goes right, from the right hand.
		[Fact]
		public void RopeThrowsToAlternateSidesAndFollowsMovingObstacle()
		{
			Open();
			SharedManager shared = Shared;
			Type("tap SingePlayer", "wait 1");
			Assert.Equal("GameScene", Application.loadedLevelName);
			Assert.False(ScenesManager.IsWhileChangingScene);
			Assert.Same(shared, Shared);
			Assert.Single(EngineHost.AllObjects, o => o.name == "ImmortalManager");
			Assert.False(GameManager.Instance.IsGameStarted);

			Type("touch");
			LineRenderer line = Player.LineController.Line;
			GameObject moving = Find("Obstacle1");
			Assert.True(GameManager.Instance.IsGameStarted);
			Assert.True(line.enabled);
			Assert.Equal(Player.LineController.AnchorLeft.transform.position, line.GetPosition(0));
			Vector3 end = line.GetPosition(1);
			float movingX = moving.transform.position.x;
			Type("wait 0.2");
			Assert.NotEqual(movingX, moving.transform.position.x);
			Assert.Equal(moving.transform.position.x + 1f, line.GetPosition(1).x, 3);
			Assert.Equal(end.y, line.GetPosition(1).y, 3);
			Assert.True(Player.transform.position.y > 0f);

			Type("release");
			Assert.False(line.enabled);

			Type("touch");
			Assert.True(line.enabled);
			Assert.Equal(Player.LineController.AnchorRight.transform.position, line.GetPosition(0));
			Assert.Equal(2.5f, line.GetPosition(1).x, 3);

			Type("release");
			Assert.False(line.enabled);
		}

		// A diamond adds the level's value (DIAMONS_FOR_LEVEL) and goes; score lanes raise the
		// highest score only; a segment raises the level and goes; a higher checkpoint moves the last one;
		// the high-score lane breaks.
		[Fact]
		public void PickupsRaiseDiamondsScoreLevelAndCheckpoint()
		{
			StartRound("{\"DIAMONS_FOR_LEVEL\": \"2;5\"}");
			Type("touch", "trigger Diamond");
			Assert.Equal(2, Shared.Diamonds);
			Assert.False(Find("Diamond").activeSelf);

			Type("trigger ScoreLane2", "trigger ScoreLane");
			Assert.Equal(2, Player.HighestScoreReached);

			Type("trigger Segment", "trigger Diamond2");
			Assert.False(Find("Segment").activeSelf);
			Assert.Equal(7, Shared.Diamonds);

			Type("trigger CheckPoint");
			Assert.Equal(5f, GameManager.Instance.LastCheckPointPosition.y);

			string text = Type("trigger HighScoreLane", "show");
			Assert.Contains("Break", Find("HighScore").GetComponent<Animator>().Triggers);
			Assert.False(Find("HighScoreLane").activeSelf);
			Assert.Contains("ScoreLabel: 2", text);
			Assert.Contains("DiamondsLabel: 7", text);
		}

		// An obstacle kills; game over saves last score, best score (the menu's badge shows) and
		// games played, counts towards the reminder, reports the score and goes back to the menu; a
		// lower second round keeps the best score.
		[Fact]
		public void ObstacleEndsRoundAndMenuShowsScores()
		{
			Open();
			TextMesh firstMenuScore = Find("YourScoreLabel").GetComponent<TextMesh>();
			Type("tap SingePlayer", "wait 1");
			Type("touch", "trigger ScoreLane2", "hit Obstacle3");
			Assert.True(Player.IsDead);
			Assert.True(GameManager.Instance.IsGameFinished);

			Type("wait 2", "show");
			Assert.Equal("MainScene", Application.loadedLevelName);
			Assert.Equal(2, Shared.LastScore);
			Assert.Equal(2, Shared.HighScore);
			Assert.Equal(1, Shared.GamesPlayed);
			Assert.Equal(1, MainSceneController.CounterToShowMPReminder);
			Assert.Equal(2, PluginManager.ReportedScores["GC_TowerDash_NormalMode"]);
			Assert.True(Find("HighScoreBadge").activeInHierarchy);
			// The first menu, destroyed with its scene, is not updated when the new one loads the save.
			Assert.Equal(": 0", firstMenuScore.text);

			string text = Type("tap SingePlayer", "wait 1", "touch", "hit Obstacle1", "wait 2", "show");
			Assert.Equal(0, Shared.LastScore);
			Assert.Equal(2, Shared.HighScore);
			Assert.False(MainSceneController.LastGameHighScoreReached);
			Assert.Contains("YourScoreLabel: : 0", text);
			Assert.Contains("BestScoreLabel: : 2", text);
			Assert.Contains("GamesPlayedLabel: : 2", text);
		}

		// A recorded round keeps its presses and releases and its frames; the service's challenge
		// of that round replays both as a ghost, which never collects and dies at the end of its
		// frames without ending the round.
		[Fact]
		public void GhostReplaysRecordedRound()
		{
			Open();
			EngineHost.Call(() => Shared.StartMultiplayerGame_GHOST(false));
			Type("wait 1", "touch", "release");
			Assert.Single(UnityEngine.Object.FindObjectsOfType<PlayerController>());
			Vector3 recordedAt = Player.transform.position;
			Type("touch", "release", "hit Obstacle1", "wait 2");
			float[] times = ZENVINIAManager.Instance.challenge.additionalData.Split(';').Select(t => float.Parse(t, CultureInfo.InvariantCulture)).ToArray();
			Assert.Equal(4, times.Length);
			Assert.Equal(0f, times[0]);
			Assert.Equal(0.5f, times[1], 1);

			Type("tap Ghost_MultiplayerClickPublic", "wait 1", "tap ZENVINIAMultiplayerScreen.StartChallenge", "wait 1");
			PlayerController ghost = UnityEngine.Object.FindObjectsOfType<PlayerController>().First(p => p.IsGhost);
			Type("touch");
			Assert.True(ghost.LineController.Line.enabled);
			int diamonds = Shared.Diamonds;
			EngineHost.SendTrigger(ghost.gameObject, Find("Diamond"));
			Assert.Equal(diamonds, Shared.Diamonds);
			Assert.True(Find("Diamond").activeSelf);

			Type("release");
			Assert.False(ghost.LineController.Line.enabled);
			Assert.True((recordedAt - ghost.transform.position).magnitude < 0.05f);
			Type("wait 2");
			Assert.True(ghost.IsDead);
			Assert.False(Player.IsDead);
			Assert.False(GameManager.Instance.IsGameFinished);
		}

		// Back from the background mid-round the game pauses (time stands still); the next touch only
		// resumes it, throwing no rope.
		[Fact]
		public void ReturnFromBackgroundPausesUntilTouch()
		{
			StartRound();
			Type("touch", "release", "pause", "resume");
			Assert.True(GameManager.Instance.IsGamePaused);
			float time = GameManager.Instance.GetGameTime;
			Vector3 at = Player.transform.position;
			string text = Type("wait 0.5", "show");
			Assert.Equal(time, GameManager.Instance.GetGameTime);
			Assert.Equal(at, Player.transform.position);

			Type("touch");
			Assert.False(GameManager.Instance.IsGamePaused);
			Assert.False(Player.LineController.Line.enabled);
			Assert.True(GameManager.Instance.GetGameTime > time);
			Assert.Contains("Paused: paused - touch to resume", text);
		}
	}
}
