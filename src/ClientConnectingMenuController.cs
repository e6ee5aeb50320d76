/*
 * Runs the client side of the connecting menu. A second after start it sets up a network client,
 * hooks its events, and forwards player, ranking and score messages to ReferencedMenu.
 * StartSearchingGame starts a timer that Update advances; if no connection arrives within
 * timeToDisplayPopup seconds, the no-games popup is shown. A server found while that popup is
 * visible closes it and connects as a remote, and a connection records a found game and hides the
 * popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClientConnectingMenuController : MonoBehaviour
{
    public PopupController AppleTVGameFoundPopup;
    public PopupController NoGamesAvailablePopup;
    public GameObject NoGamesAvailablePopupConnectingContent;

    /// <summary>
    /// Seconds spent searching; only StartSearchingGame resets it to zero.
    /// </summary>
    private float timer = 0;

    public Client CurrentClient;

    private bool isSearchingGame;
    /// <summary>
    /// At 60 fps the timer first exceeds 3 after about 181 frames.
    /// </summary>
    private float timeToDisplayPopup = 3;
    /// <summary>
    /// Cleared by StartClient and set by ClientConnected; while true, the timeout shows no popup.
    /// </summary>
    private bool isAnyGameFound;            // se riusciamo a connetterci ad un server

    public MainSceneController ReferencedMenu;      // Il MainMenuController di refereced
    public GameObject gameOnTvOsAvalibleIcon;
    public GameObject[] ConnectingWaves;  // Il riferimento all'immagine delle luci lampeggianti
    public GameObject HandObject;
    private bool isConnectingVisible;

    IEnumerator Start()
    {
        // Client setup waits one second instead of running on the first frame.
        yield return new WaitForSeconds(1);
        StartClient();
    }

    public void StartClient()
    {
        NetworkConnector.SetupAsClient(true, false);
        CurrentClient = NetworkConnector.client;

        if (NetworkConnector.client != null)
        {
            NetworkConnector.client.onServerFound += ServerFound;
        }

        CurrentClient.onDisconnected += OnServerDisconnected;
        CurrentClient.onConnected += ClientConnected;
        CurrentClient.onGameStartedRecieved += StartGameAsRemoteEvent;
        // These handlers live on ReferencedMenu, so it must be assigned before StartClient runs.
        CurrentClient.onPlayerDiedRecieved += ReferencedMenu.PlayerDiedEvent;
        CurrentClient.onPlayerIdMessageRecieved += ReferencedMenu.PlayerIdMessageReceived;
        CurrentClient.onCurrentRankingReceived += ReferencedMenu.OnCurrentRankingReceived;
        CurrentClient.onScoreReceived += ReferencedMenu.OnScoreReceived;

        isAnyGameFound = false;
    }

    public void SetIsSearchingGame(bool value)
    {
        isSearchingGame = value;
    }

    void ServerFound()
    {
        if(gameOnTvOsAvalibleIcon != null)
            gameOnTvOsAvalibleIcon.SetActive(true);

        // The automatic connect happens only while the no-games popup is showing; otherwise the
        // icon alone marks the found server.
        if (NoGamesAvailablePopup.IsVisible)
        {
            SharedManager.Instance.MainScene.CloseNoGamesAvailablePopupClick();
            ConnectAsRemote();
        }
    }

    /// <summary>
    /// Ogni frame incrementa il timer se siamo nello stato di ricerca di presenza di un server apple tv
    /// se il timer è maggiore del tempo impostato allora viene disattivato lo stato di ricerca e viene mostrato il popup
    /// </summary>
    void Update()
    {
        if (isSearchingGame)
        {
            timer += Time.deltaTime;

            // Searching stops the first time the timer passes the limit, whether or not a popup is
            // shown.
            if (timer > timeToDisplayPopup)
            {
                // The visibility check stops the popup being shown a second time.
                if (!isAnyGameFound && !NoGamesAvailablePopup.IsVisible)
                {
                    ShowNoGameAvailable();
                }

                isSearchingGame = false;
            }
        }
    }

    public void ConnectAsRemote()
    {
        AudioManager.Instance.PlayButtonClick();
        ReferencedMenu.ConnectAsARemote();
    }

    public void StartSearchingGame()
    {
        timer = 0;
        isSearchingGame = true;
    }

    public void ClientConnected()
    {
        isAnyGameFound = true;

        ClientConnectedEvent();
        if (NoGamesAvailablePopup.IsVisible)
        {
            NoGamesAvailablePopup.HideClick();
        }
    }

    public void ExitLobby()
    {
        ReferencedMenu.ExitLobby();
    }

    public void ShowNoGameAvailableConnecting()
    {
        // Records the connecting variant of the popup; ShowNoGameAvailable shows the same popup
        // with this content turned off.
        isConnectingVisible = true;
        NoGamesAvailablePopup.Show();
        NoGamesAvailablePopupConnectingContent.SetActive(true);
    }

    public void ShowNoGameAvailable()
    {
        isConnectingVisible = false;
        NoGamesAvailablePopup.Show();
        NoGamesAvailablePopupConnectingContent.SetActive(false);
    }

    public void HideNoGameAvailablePopup()
    {
        NoGamesAvailablePopup.HideClickForced();
    }

    // Callback di server disconnected
    public void OnServerDisconnected()
    {
        // Any disconnect leaves the lobby; the icon is hidden only if one is assigned.
        ReferencedMenu.ExitLobby();
        if(gameOnTvOsAvalibleIcon != null)
            gameOnTvOsAvalibleIcon.SetActive(false);
    }

    public void ClientConnectedEvent()
    {
        if (ReferencedMenu.status != null)
            ReferencedMenu.status.text = "Connected!";

        // The hand is hidden on connection and shown again by StartGameAsRemoteEvent when the game
        // starts.
        HandObject.SetActive(false);
    }

    public void StartGameAsRemoteEvent()
    {
        if (ReferencedMenu.status != null)
            ReferencedMenu.status.text = string.Empty;

        HandObject.SetActive(true);
    }
}
