using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class PlayTests
	{
		static StringWriter output;
		static TextWriter original;

		// A clean engine and save, the game's statics reset, the menu open and single player tapped.
		static void StartRound(string remoteParams = "{}")
		{
			OpenMenu(remoteParams);
			Run("tap SingePlayer", "wait 1");
		}

		static void OpenMenu(string remoteParams = "{}")
		{
			EngineHost.Reset();
			string prefs = Path.GetTempFileName();
			File.Delete(prefs);
			string remote = Path.GetTempFileName();
			File.WriteAllText(remote, remoteParams);
			Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
			Environment.SetEnvironmentVariable("REMOTE_PARAMS_PATH", remote);
			GameManager.RecordGhost = false;
			GameManager.IsPlayingWithGhost = false;
			GameManager.GhostPrimaryDATA = null;
			GameManager.GhostAdditionalDATA = null;
			GameManager.IsImmortal = false;
			MainSceneController.LastGameHighScoreReached = false;
			MainSceneController.CounterToShowMPReminder = 0;
			ScenesManager.IsWhileChangingScene = false;
			output = new StringWriter();
			original = Console.Out;
			Console.SetOut(output);
			PlayerHost.Start();
		}

		static void Run(params string[] lines)
		{
			foreach (string line in lines)
				PlayerHost.Execute(line);
		}

		static string Finish()
		{
			Console.SetOut(original);
			string text = output.ToString();
			Assert.DoesNotContain("[Error]", text);
			return text;
		}

		static PlayerController Player
		{
			get { return GameManager.Instance.GetPlayers[0].Controller; }
		}

		static GameObject Find(string name)
		{
			return EngineHost.AllObjects.First(o => o.name == name);
		}

		// J10: the first touch starts the round and throws the rope up-left at the nearest obstacle (a
		// moving one, which the rope's end follows), drawn from the left hand; release lets go; the
		// next throw goes right, from the right hand.
		[Fact]
		public void RopeThrowsToAlternateSidesAndFollowsMovingObstacle()
		{
			StartRound();
			Assert.Equal("GameScene", Application.loadedLevelName);
			Assert.False(GameManager.Instance.IsGameStarted);

			Run("touch");
			LineRenderer line = Player.LineController.Line;
			GameObject moving = Find("Obstacle1");
			Assert.True(GameManager.Instance.IsGameStarted);
			Assert.True(line.enabled);
			Assert.Equal(Player.LineController.AnchorLeft.transform.position, line.GetPosition(0));
			Vector3 end = line.GetPosition(1);
			float movingX = moving.transform.position.x;
			Run("wait 0.2");
			Assert.NotEqual(movingX, moving.transform.position.x);
			Assert.Equal(moving.transform.position.x + 1f, line.GetPosition(1).x, 3);
			Assert.Equal(end.y, line.GetPosition(1).y, 3);
			Assert.True(Player.transform.position.y > 0f);

			Run("release");
			Assert.False(line.enabled);

			Run("touch");
			Assert.True(line.enabled);
			Assert.Equal(Player.LineController.AnchorRight.transform.position, line.GetPosition(0));
			Assert.Equal(2.5f, line.GetPosition(1).x, 3);

			Run("release");
			Assert.False(line.enabled);
			Finish();
		}

		// J11: a diamond adds the level's value (DIAMONS_FOR_LEVEL) and goes; score lanes raise the
		// highest score only; a segment raises the level and goes; a higher checkpoint moves the last one;
		// the high-score lane breaks.
		[Fact]
		public void PickupsRaiseDiamondsScoreLevelAndCheckpoint()
		{
			StartRound("{\"DIAMONS_FOR_LEVEL\": \"2;5\"}");
			Run("touch", "trigger Diamond");
			Assert.Equal(2, SharedManager.Instance.Diamonds);
			Assert.False(Find("Diamond").activeSelf);

			Run("trigger ScoreLane2", "trigger ScoreLane");
			Assert.Equal(2, Player.HighestScoreReached);

			Run("trigger Segment", "trigger Diamond2");
			Assert.False(Find("Segment").activeSelf);
			Assert.Equal(7, SharedManager.Instance.Diamonds);

			Run("trigger CheckPoint");
			Assert.Equal(5f, GameManager.Instance.LastCheckPointPosition.y);

			Run("trigger HighScoreLane", "show");
			Assert.Contains("Break", Find("HighScore").GetComponent<Animator>().Triggers);
			Assert.False(Find("HighScoreLane").activeSelf);
			string text = Finish();
			Assert.Contains("ScoreLabel: 2", text);
			Assert.Contains("DiamondsLabel: 7", text);
		}

		// J12: an obstacle kills; game over saves last score, best score (the menu's badge shows) and
		// games played, counts towards the reminder, reports the score and goes back to the menu; a
		// lower second round keeps the best score.
		[Fact]
		public void ObstacleEndsRoundAndMenuShowsScores()
		{
			StartRound();
			Run("touch", "trigger ScoreLane2", "hit Obstacle3");
			Assert.True(Player.IsDead);
			Assert.True(GameManager.Instance.IsGameFinished);

			Run("wait 2", "show");
			Assert.Equal("MainScene", Application.loadedLevelName);
			Assert.Equal(2, SharedManager.Instance.LastScore);
			Assert.Equal(2, SharedManager.Instance.HighScore);
			Assert.Equal(1, SharedManager.Instance.GamesPlayed);
			Assert.Equal(1, MainSceneController.CounterToShowMPReminder);
			Assert.Equal(2, PluginManager.ReportedScores["GC_TowerDash_NormalMode"]);
			Assert.True(Find("HighScoreBadge").activeInHierarchy);

			Run("tap SingePlayer", "wait 1", "touch", "hit Obstacle1", "wait 2", "show");
			Assert.Equal(0, SharedManager.Instance.LastScore);
			Assert.Equal(2, SharedManager.Instance.HighScore);
			Assert.False(MainSceneController.LastGameHighScoreReached);
			string text = Finish();
			Assert.Contains("YourScoreLabel: : 0", text);
			Assert.Contains("BestScoreLabel: : 2", text);
			Assert.Contains("GamesPlayedLabel: : 2", text);
		}

		// J13: a recorded round keeps its presses and releases and its frames; a ghost set up from
		// them replays both, never collects, and dies at the end of its frames without ending the round.
		[Fact]
		public void GhostReplaysRecordedRound()
		{
			OpenMenu();
			EngineHost.Call(() => SharedManager.Instance.StartMultiplayerGame_GHOST(false));
			Run("wait 1", "touch", "release");
			Assert.Single(UnityEngine.Object.FindObjectsOfType<PlayerController>());
			Vector3 recordedAt = Player.transform.position;
			Run("touch", "release", "hit Obstacle1", "wait 2");
			float[] times = GameManager.LastRecordedAdditionalDATA.Split(';').Select(t => float.Parse(t, CultureInfo.InvariantCulture)).ToArray();
			Assert.Equal(4, times.Length);
			Assert.Equal(0f, times[0]);
			Assert.Equal(0.5f, times[1], 1);

			EngineHost.Call(() => SharedManager.Instance.StartMultiplayerGame_GHOST(true, GameManager.LastRecordedPrimaryDATA, Encoding.UTF8.GetBytes(GameManager.LastRecordedAdditionalDATA)));
			Run("wait 1");
			PlayerController ghost = UnityEngine.Object.FindObjectsOfType<PlayerController>().First(p => p.IsGhost);
			Run("touch");
			Assert.True(ghost.LineController.Line.enabled);
			int diamonds = SharedManager.Instance.Diamonds;
			EngineHost.SendTrigger(ghost.gameObject, Find("Diamond"));
			Assert.Equal(diamonds, SharedManager.Instance.Diamonds);
			Assert.True(Find("Diamond").activeSelf);

			Run("release");
			Assert.False(ghost.LineController.Line.enabled);
			Assert.True((recordedAt - ghost.transform.position).magnitude < 0.05f);
			Run("wait 2");
			Assert.True(ghost.IsDead);
			Assert.False(Player.IsDead);
			Assert.False(GameManager.Instance.IsGameFinished);
			Finish();
		}

		// Back from the background mid-round the game pauses (time stands still); the next touch only
		// resumes it, throwing no rope.
		[Fact]
		public void ReturnFromBackgroundPausesUntilTouch()
		{
			StartRound();
			Run("touch", "release", "pause", "resume");
			Assert.True(GameManager.Instance.IsGamePaused);
			float time = GameManager.Instance.GetGameTime;
			Vector3 at = Player.transform.position;
			Run("wait 0.5", "show");
			Assert.Equal(time, GameManager.Instance.GetGameTime);
			Assert.Equal(at, Player.transform.position);

			Run("touch");
			Assert.False(GameManager.Instance.IsGamePaused);
			Assert.False(Player.LineController.Line.enabled);
			Assert.True(GameManager.Instance.GetGameTime > time);
			Assert.Contains("Paused: paused - touch to resume", Finish());
		}
	}
}
