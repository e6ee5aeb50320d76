/*
 * Start builds the players from static settings that menus fill in before GameScene loads. With a
 * hosted server it makes one character per connected phone and starts the round by itself after a
 * delay; otherwise it makes one local character bound to the touch controller, plus an optional
 * replayed ghost. Update turns mouse presses into controller input, samples the local player into
 * ghost frames on a fixed game-time interval and forwards each phone's changes to the server.
 * GameOver runs once: a hosted round reports and flags the menu, a local round saves scores and
 * may send the ghost, and both return to MainScene after GameOverDelay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Runs one round in GameScene: creates the players, starts, pauses and ends the game, and keeps
/// the round's score, level and checkpoint.
/// Ghost data is text: GhostPrimaryDATA holds the frames, "time,x,y,rotationZ" each, separated by
/// ';'; GhostAdditionalDATA holds the input times (press, release, press...) separated by ';'.
/// Numbers are written with the invariant culture.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// These are static so that menus can set them before GameScene loads; this object reads them
    /// in Start and GameOver.
    /// </summary>
    public static bool IsEasyMode = false;
    public static bool IsPlayingWithGhost = false;
    public static bool RecordGhost = false;
    public static GameMode CurrentGameMode = GameMode.GameMode_SinglePlayer;
    /// <summary>
    /// When set, GameOver sends the recorded frames, inputs and score through ZENVINIAHandler.
    /// </summary>
    public static bool isRealyMultiplayer = false;
    public static string GhostPrimaryDATA = null;
    public static string GhostAdditionalDATA = null;
    public static bool IsImmortal = false;

    /// <summary>
    /// Awake sets it, so it points at the most recently awakened GameManager.
    /// </summary>
    public static GameManager Instance { get; private set; }

    public GameObject PlayersContainer;
    public GameObject TapToStartContainer;
    public GameObject PauseContainer;
    public GameObject GameOverContainer;
    public TextMesh ScoreLabel;
    public TextMesh DiamondsLabel;
    public BirbController[] WatchVideoBirbs = new BirbController[0];

    /// <summary>
    /// Seconds of game time between two recorded ghost frames.
    /// </summary>
    public float GhostFrameInterval = 0.1f;
    /// <summary>
    /// Seconds between GameOver and both SendGameEnded and the load of MainScene.
    /// </summary>
    public float GameOverDelay = 1f;
    /// <summary>
    /// Seconds between building the phone players and the automatic StartGame.
    /// </summary>
    public float MultiplayerStartDelay = 3f;

    private bool isGameStarted = false;
    private bool isGameFinished = false;
    private bool isGamePaused = false;
    private float gameStartTime = 0f;
    /// <summary>
    /// Incremented once per SegmentPassed call and read by GetCurrentDiamondValue.
    /// </summary>
    private int segmentsPassed = 0;

    /// <summary>
    /// Mouse input always goes here, but only the single-player character is bound to it.
    /// </summary>
    private Controller localController = new Controller();
    /// <summary>
    /// Null in a hosted round, so the HUD score, frame recording and local score saving are skipped
    /// there.
    /// </summary>
    private PlayerController localPlayer = null;
    private List<CharacterBase> players = new List<CharacterBase>();

    private List<GhostFrame> recordedFrames = new List<GhostFrame>();
    /// <summary>
    /// Alternating press and release times; an even count means no press is open.
    /// </summary>
    private List<float> recordedInputs = new List<float>();
    private float nextFrameTime = 0f;

    // Set in a local multiplayer round: the host's server and what each phone was last told.
    private Server server = null;
    /// <summary>
    /// Indexed like players and server.Clients, in creation order.
    /// </summary>
    private bool[] reportedDead;
    private int[] reportedScores;
    private int[] reportedRankings;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Multiplayer mode without a server falls back to the single-player setup below.
        if (CurrentGameMode == GameMode.GameMode_MultiPlayer && SharedManager.Instance.CurrentServer != null)
        {
            server = SharedManager.Instance.CurrentServer;
            // Counted once here, so a phone that joins later gets no character in this round.
            int count = server.Clients.Count;
            reportedDead = new bool[count];
            reportedScores = new int[count];
            // Rankings start at 0 and a ranking is always at least 1, so the first report sends
            // every phone its ranking.
            reportedRankings = new int[count];

            for (int i = 0; i < count; i++)
            {
                reportedScores[i] = -1; // nothing told yet, so the round's first score goes out
                CharacterBase player = SharedManager.Instance.CreateCharacter(SharedManager.Instance.SelectedPlayer, PlayersContainer, false, i);
                // Centres the row with 0.8 between players: with 3 phones, i = 0, 1, 2 gives x =
                // -0.8, 0 and 0.8.
                player.transform.localPosition = new Vector3((i - (count - 1) * 0.5f) * 0.8f, 0f, 0f);
                players.Add(player);
            }

            // A hosted round needs no tap; it starts itself after MultiplayerStartDelay.
            StartCoroutine(startMultiplayerGame());
        }
        else
        {
            CharacterBase player = SharedManager.Instance.CreateCharacter(SharedManager.Instance.SelectedPlayer, PlayersContainer);
            localPlayer = player.Controller;
            localPlayer.BindInputController(localController);
            players.Add(player);

            // The ghost needs frame data; missing input data only leaves it with no presses.
            if (IsPlayingWithGhost && !string.IsNullOrEmpty(GhostPrimaryDATA))
            {
                CharacterBase ghost = SharedManager.Instance.CreateCharacter(SharedManager.Instance.SelectedPlayer, PlayersContainer);
                PlayerController ghostPlayer = ghost.Controller;
                // Kinematic, so gravity and forces do not move it and the replayed frames alone
                // place it.
                ghostPlayer.PhysicsRotate.playerRigidBody2D.isKinematic = true;
                ghostPlayer.GhostConnectedElementsContainer.SetActive(true);
                ghostPlayer.GhostScoreContainer.SetActive(true);
                ghostPlayer.GhostText.text = SharedManager.CurrentMPOpponentName;
                ghostPlayer.SetupGhost(SharedManager.Instance.SelectedPlayer, parseGhostFrames(GhostPrimaryDATA), parseGhostInputs(GhostAdditionalDATA));
            }
        }

        LastCheckPointPosition = PlayersContainer.transform.position;
        UpdateAllBirbs();
        updateHUD();
    }

    IEnumerator startMultiplayerGame()
    {
        yield return new WaitForSeconds(MultiplayerStartDelay);
        StartGame();
    }

    void OnDestroy()
    {
        // Restores the time scale so that a paused round does not leave the next scene frozen.
        Time.timeScale = 1f;
    }

    void Update()
    {
        // Update still runs while timeScale is 0; the early return skips input, recording and
        // reporting during the pause.
        if (isGamePaused)
        {
            // A touch on the paused game resumes it.
            if (Input.GetMouseButtonDown(0))
            {
                SetPause(false);
            }

            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            localController.InputDown();
        }

        if (Input.GetMouseButtonUp(0))
        {
            localController.InputUp();
        }

        // Frames fall due at nextFrameTime: with a 0.1 interval and a last frame at 1.23, the next
        // is taken on the first Update at or after 1.33.
        if (RecordGhost && isGameStarted && !isGameFinished && localPlayer != null && GetGameTime >= nextFrameTime)
        {
            recordFrame();
        }

        // Reporting continues after GameOver until the scene changes, so late deaths still reach
        // the phones.
        if (server != null && isGameStarted)
        {
            reportToPhones();
        }

        updateHUD();
    }

    void updateHUD()
    {
        if (ScoreLabel != null && localPlayer != null)
        {
            ScoreLabel.text = localPlayer.HighestScoreReached.ToString();
        }

        if (DiamondsLabel != null)
        {
            DiamondsLabel.text = SharedManager.Instance.Diamonds.ToString();
        }
    }

    public static CharacterInfo GetCharacterInfo(int id)
    {
        CharacterInfo info = new CharacterInfo();
        info.Id = id;
        info.Name = SharedManager.Instance.GetCharacterName(id);
        return info;
    }

    /// <summary>
    /// Also true before StartGame, so the first press can reach the controller.
    /// </summary>
    public bool IsInputEnabled { get { return !isGamePaused && !isGameFinished; } }
    public bool IsGameStarted { get { return isGameStarted; } }
    public bool IsGameFinished { get { return isGameFinished; } }
    public bool IsGamePaused { get { return isGamePaused; } }

    /// <summary>
    /// Seconds of game time since StartGame; 0 before it.
    /// </summary>
    public float GetGameTime { get { return isGameStarted ? Time.time - gameStartTime : 0f; } }
    /// <summary>
    /// Returns a new array, so callers cannot change the player list.
    /// </summary>
    public CharacterBase[] GetPlayers { get { return players.ToArray(); } }
    public int GetCurrentDiamondValue { get { return SharedManager.Instance.DiamondsForLevel(segmentsPassed); } }
    public Vector3 LastCheckPointPosition;

    public void SetPause(bool value)
    {
        isGamePaused = value;
        // Time.time stops advancing at timeScale 0, so game time and ghost timestamps freeze
        // during a pause.
        Time.timeScale = value ? 0f : 1f;

        if (PauseContainer != null)
        {
            PauseContainer.SetActive(value);
        }
    }

    public void StartGame()
    {
        // A second call, for instance from both a tap and the multiplayer coroutine, is ignored.
        if (isGameStarted)
        {
            return;
        }

        isGameStarted = true;
        // GetGameTime counts from this point.
        gameStartTime = Time.time;

        if (TapToStartContainer != null)
        {
            TapToStartContainer.SetActive(false);
        }

        if (RecordGhost)
        {
            recordedFrames.Clear();
            recordedInputs.Clear();
            nextFrameTime = 0f;
            // The list is empty and game time is 0, so the first frame is always taken at time 0.
            recordFrame();
        }

        if (server != null)
        {
            server.SendGameStarted();
        }
    }

    public void GameOver()
    {
        // Guards against a second death or a repeated call, which would otherwise save the score
        // twice.
        if (isGameFinished)
        {
            return;
        }

        isGameFinished = true;

        if (server != null)
        {
            // A final report, so every death and score reaches the phones before the end message.
            reportToPhones();
            // HostGameMenuController.ReopenAfterGame reads this flag to reopen hosting in the main
            // menu.
            HostGameMenuController.IsAfterGame = true;
        }
        else
        {
            if (RecordGhost)
            {
                // Keeps the end position, unless a frame already exists at this game time.
                recordFrame();
            }

            int score = localPlayer.HighestScoreReached;
            SharedManager.Instance.LastScore = score;

            // Only a strictly higher score counts; a tie leaves the record and the flag unchanged.
            if (score > SharedManager.Instance.HighScore)
            {
                SharedManager.Instance.HighScore = score;
                MainSceneController.LastGameHighScoreReached = true;
            }

            SharedManager.Instance.GamesPlayed = SharedManager.Instance.GamesPlayed + 1;
            MainSceneController.CounterToShowMPReminder++;
            PluginManager.ReportScore(score, SharedManager.Instance.GetCurrentLBID());

            // An asynchronous match's round goes to the service with the ghost recorded in it.
            if (isRealyMultiplayer)
            {
                // Frames go as text and inputs as UTF-8 bytes, both in the formats that the parse
                // methods below read.
                ZENVINIAHandler.SendRound(formatGhostFrames(recordedFrames), Encoding.UTF8.GetBytes(formatGhostInputs(recordedInputs)), score);
            }
        }

        if (GameOverContainer != null)
        {
            GameOverContainer.SetActive(true);
        }

        StartCoroutine(returnToMainScene());
    }

    IEnumerator returnToMainScene()
    {
        yield return new WaitForSeconds(GameOverDelay);

        // The phones hear of the end after the delay, so a last death shows before it.
        if (server != null)
        {
            server.SendGameEnded();
        }

        ScenesManager.Instance.LoadLevel("MainScene", null, TransitionType.CurtainIn, TransitionType.CurtainOut, null, true, false);
    }

    public void SegmentPassed(SegmentController segment)
    {
        // Each call counts one segment, whichever segment is passed.
        segmentsPassed++;
    }

    /// <summary>
    /// A press of the local player while RecordGhost: its game time opens a press, and a frame is
    /// kept there so the replay turns where the rope was thrown.
    /// </summary>
    public void StartRecordInput()
    {
        // A press is ignored while another is still open, so the list keeps alternating.
        if (!isGameFinished && recordedInputs.Count % 2 == 0)
        {
            recordedInputs.Add(GetGameTime);
            recordFrame();
        }
    }

    /// <summary>
    /// The release that closes an open press.
    /// </summary>
    public void FinishRecordInput()
    {
        if (!isGameFinished && recordedInputs.Count % 2 == 1)
        {
            recordedInputs.Add(GetGameTime);
            recordFrame();
        }
    }

    /// <summary>
    /// Keeps the local player's frame at this game time, once per time.
    /// </summary>
    void recordFrame()
    {
        // Skips a second frame at the same game time, for example an input frame and a due
        // interval frame in one Update.
        if (recordedFrames.Count > 0 && GetGameTime <= recordedFrames[recordedFrames.Count - 1].FrameTime)
        {
            return;
        }

        GhostFrame frame = new GhostFrame();
        frame.FrameTime = GetGameTime;
        frame.FramePositionX = localPlayer.transform.position.x;
        frame.FramePositionY = localPlayer.transform.position.y;
        frame.FrameRotationZ = localPlayer.RotationZ;
        recordedFrames.Add(frame);
        // The schedule restarts from each kept frame, so an input frame pushes the next interval
        // frame back.
        nextFrameTime = frame.FrameTime + GhostFrameInterval;
    }

    public void UpdateAllBirbs()
    {
        int reward = SharedManager.Video_Reward;
        // The birbs are shown only when there is a positive reward and a game video ad is
        // available.
        bool active = reward > 0 && PluginManager.IsAnyVideoAdAvaileable(VIDEO_VARIANTS.GAME.ToString());

        for (int i = 0; i < WatchVideoBirbs.Length; i++)
        {
            WatchVideoBirbs[i].ToggleBirb(active, reward);
        }
    }

    /// <summary>
    /// Tells each phone of its player's death, score and ranking when they change.
    /// </summary>
    void reportToPhones()
    {
        for (int i = 0; i < players.Count; i++)
        {
            PlayerController player = players[i].Controller;

            // A death is sent once per player.
            if (player.IsDead && !reportedDead[i])
            {
                reportedDead[i] = true;
                server.SendPlayerDied(i);
            }

            if (player.HighestScoreReached != reportedScores[i])
            {
                reportedScores[i] = player.HighestScoreReached;
                server.SendScore(i, reportedScores[i]);
            }

            // The ranking is 1 plus the number of players with a strictly higher score, so ties
            // share a place: scores 30, 50, 30 give 2, 1, 2.
            int ranking = 1;
            for (int j = 0; j < players.Count; j++)
            {
                if (players[j].Controller.HighestScoreReached > player.HighestScoreReached)
                {
                    ranking++;
                }
            }

            if (ranking != reportedRankings[i])
            {
                reportedRankings[i] = ranking;
                server.SendRanking(i, ranking);
            }
        }
    }

    /// <summary>
    /// The "R" format with the invariant culture round-trips each float, so parsing gives back the
    /// same value; for example, "0.1,1.5,-2,0".
    /// </summary>
    static string formatGhostFrames(List<GhostFrame> frames)
    {
        List<string> parts = new List<string>();
        foreach (GhostFrame frame in frames)
        {
            parts.Add(string.Join(",", new string[]
            {
                frame.FrameTime.ToString("R", CultureInfo.InvariantCulture),
                frame.FramePositionX.ToString("R", CultureInfo.InvariantCulture),
                frame.FramePositionY.ToString("R", CultureInfo.InvariantCulture),
                frame.FrameRotationZ.ToString("R", CultureInfo.InvariantCulture)
            }));
        }

        return string.Join(";", parts.ToArray());
    }

    static string formatGhostInputs(List<float> inputs)
    {
        List<string> parts = new List<string>();
        foreach (float time in inputs)
        {
            parts.Add(time.ToString("R", CultureInfo.InvariantCulture));
        }

        return string.Join(";", parts.ToArray());
    }

    static List<GhostFrame> parseGhostFrames(string data)
    {
        List<GhostFrame> frames = new List<GhostFrame>();
        // Empty entries are dropped, so an empty string or a trailing ';' adds no frame; a part
        // with fewer than four values or bad text throws.
        foreach (string part in data.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] values = part.Split(',');
            GhostFrame frame = new GhostFrame();
            frame.FrameTime = float.Parse(values[0], CultureInfo.InvariantCulture);
            frame.FramePositionX = float.Parse(values[1], CultureInfo.InvariantCulture);
            frame.FramePositionY = float.Parse(values[2], CultureInfo.InvariantCulture);
            frame.FrameRotationZ = float.Parse(values[3], CultureInfo.InvariantCulture);
            frames.Add(frame);
        }

        return frames;
    }

    static List<float> parseGhostInputs(string data)
    {
        List<float> inputs = new List<float>();
        // Null input gives an empty list, which is a ghost that never presses.
        if (data != null)
        {
            foreach (string part in data.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                inputs.Add(float.Parse(part, CultureInfo.InvariantCulture));
            }
        }

        return inputs;
    }
}
