using System;
using UnityEngine;

/// <summary>
/// Runs one round in GameScene: creates the players, starts, pauses and ends the game, and keeps
/// the round's score, level and checkpoint.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static bool IsEasyMode = false;
    public static bool IsPlayingWithGhost = false;
    public static bool RecordGhost = false;
    public static GameMode CurrentGameMode = GameMode.GameMode_SinglePlayer;
    public static bool isRealyMultiplayer = false;
    public static string GhostPrimaryDATA = null;
    public static string GhostAdditionalDATA = null;
    public static bool IsImmortal = false;

    public static GameManager Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    public static CharacterInfo GetCharacterInfo(int id)
    {
        throw new NotImplementedException();
    }

    public bool IsInputEnabled { get { throw new NotImplementedException(); } }
    public bool IsGameStarted { get { throw new NotImplementedException(); } }
    public bool IsGameFinished { get { throw new NotImplementedException(); } }
    public bool IsGamePaused { get { throw new NotImplementedException(); } }
    public float GetGameTime { get { throw new NotImplementedException(); } }
    public CharacterBase[] GetPlayers { get { throw new NotImplementedException(); } }
    public int GetCurrentDiamondValue { get { throw new NotImplementedException(); } }
    public Vector3 LastCheckPointPosition;

    public void SetPause(bool value)
    {
        throw new NotImplementedException();
    }

    public void StartGame()
    {
        throw new NotImplementedException();
    }

    public void GameOver()
    {
        throw new NotImplementedException();
    }

    public void SegmentPassed(SegmentController segment)
    {
        throw new NotImplementedException();
    }

    public void StartRecordInput()
    {
        throw new NotImplementedException();
    }

    public void FinishRecordInput()
    {
        throw new NotImplementedException();
    }

    public void UpdateAllBirbs()
    {
        throw new NotImplementedException();
    }
}
