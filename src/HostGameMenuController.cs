using System;
using UnityEngine;

/// <summary>
/// Hosts a local multiplayer game and waits for phones to join.
/// </summary>
public class HostGameMenuController : MonoBehaviour
{
    /// <summary>
    /// Rounds started since this device began hosting.
    /// </summary>
    public static int CurrentStandingGame = 0;

    /// <summary>
    /// A hosted round has ended (GameManager sets it): back in the main menu, hosting reopens.
    /// </summary>
    public static bool IsAfterGame = false;

    /// <summary>
    /// The host menu was reopened after a hosted round.
    /// </summary>
    public static bool IsAfterGameBack = false;

    public TextMesh StepLabel;
    public GameObject StartButton;

    private Server server;

    public void HostAGame()
    {
        server = NetworkConnector.SetupAsServer();
        gameObject.SetActive(true);
        updateStep();
    }

    void Update()
    {
        updateStep();
    }

    void updateStep()
    {
        int count = server.Clients.Count;
        HostGameStep step = count == 0 ? HostGameStep.HostGameStep_WaitingForAnyPlayer
            : count < 3 ? HostGameStep.HostGameStep_WaitingForPlayersUpTo3
            : count < 8 ? HostGameStep.HostGameStep_WaitingForPlayersUpTo8
            : HostGameStep.HostGameStep_FullOfPlayers;

        switch (step)
        {
            case HostGameStep.HostGameStep_WaitingForAnyPlayer:
                StepLabel.text = "Waiting for players";
                break;
            case HostGameStep.HostGameStep_WaitingForPlayersUpTo3:
                StepLabel.text = string.Format("{0}/3 players\nWaiting for more", count);
                break;
            case HostGameStep.HostGameStep_WaitingForPlayersUpTo8:
                StepLabel.text = string.Format("{0}/8 players\nWaiting for more", count);
                break;
            case HostGameStep.HostGameStep_FullOfPlayers:
                StepLabel.text = string.Format("{0} players\nReady", count);
                break;
        }

        StartButton.SetActive(count > 0);
    }

    /// <summary>
    /// The start button: a multiplayer round for the connected phones.
    /// </summary>
    public void StartGame()
    {
        if (server.Clients.Count == 0)
            return;

        AudioManager.Instance.PlayButtonClick();
        CurrentStandingGame++;
        IsAfterGameBack = false;
        GameManager.CurrentGameMode = GameMode.GameMode_MultiPlayer;
        GameManager.IsPlayingWithGhost = false;
        GameManager.RecordGhost = false;
        SharedManager.Instance.CurrentServer = server;
        ScenesManager.Instance.LoadLevel("GameScene", null, TransitionType.CurtainIn, TransitionType.CurtainOut, null, true, true);
    }

    /// <summary>
    /// Called each frame while hosting: once the main menu is back after a hosted round, hosting
    /// reopens a second later (when the menu has shown), with the phones still connected.
    /// </summary>
    public static void ReopenAfterGame()
    {
        MainSceneController main = SharedManager.Instance.MainScene;
        if (IsAfterGame && main != null && !ScenesManager.IsWhileChangingScene)
        {
            IsAfterGame = false;
            IsAfterGameBack = true;
            MoreUtils.WaitForSecondsGlobal(main, 1.0f, main.HostAGame);
        }
    }
}
