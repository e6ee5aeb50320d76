using System;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Networking.NetworkSystem;

/// <summary>
/// A phone's side of local multiplayer: finds a hosted game, connects and receives its messages.
/// </summary>
public class Client
{
    public event Action onServerFound;
    public event Action onConnected;
    public event Action onDisconnected;
    public event Action onGameStartedRecieved;
    public event Action onPlayerDiedRecieved;
    public event IntegerMessageEvent onPlayerIdMessageRecieved;
    public event Action<int> onCurrentRankingReceived;
    public event Action<int> onScoreReceived;

    /// <summary>
    /// Searches ask the host this often (milliseconds); a host that has not answered for
    /// three asks is no longer found.
    /// </summary>
    private const int searchInterval = 500;

    private bool autoConnect;
    private NetworkDiscovery discovery;
    private NetworkClient connection;

    private string foundAddress;
    private int foundPort;
    private Stopwatch sinceFound = new Stopwatch();

    public Client(bool autoConnect)
    {
        this.autoConnect = autoConnect;
    }

    public bool IsServerFound
    {
        get { return foundAddress != null && sinceFound.ElapsedMilliseconds < searchInterval * 3; }
    }

    public bool IsConnected
    {
        get { return connection != null && connection.isConnected; }
    }

    /// <summary>
    /// Asks the host (NetworkConnector.HostAddress) for a game until stopped.
    /// </summary>
    public void StartSearching()
    {
        discovery = new NetworkDiscovery();
        discovery.serverAddress = NetworkConnector.HostAddress;
        discovery.broadcastPort = NetworkConfiguration.discoveryPort;
        discovery.broadcastInterval = searchInterval;
        discovery.onReceivedBroadcast += serverAnswered;
        discovery.StartAsClient();
    }

    void serverAnswered(string fromAddress, string data)
    {
        bool wasFound = IsServerFound;
        foundAddress = fromAddress;
        foundPort = int.Parse(data);
        sinceFound.Restart();

        if (!wasFound)
        {
            if (onServerFound != null)
                onServerFound();

            if (autoConnect)
                ConnectIfAvalible();
        }
    }

    /// <summary>
    /// Connects to the host found; false when no host has been found.
    /// </summary>
    public bool ConnectIfAvalible()
    {
        if (!IsServerFound)
            return false;

        if (connection == null)
        {
            connection = new NetworkClient();
            connection.RegisterHandler(MsgType.Connect, (msg) => raise(onConnected));
            connection.RegisterHandler(MsgType.Disconnect, (msg) =>
            {
                connection = null;
                foundAddress = null;
                raise(onDisconnected);
            });
            connection.RegisterHandler(NetworkConnector.GameStartedMsg, (msg) => raise(onGameStartedRecieved));
            connection.RegisterHandler(NetworkConnector.PlayerDiedMsg, (msg) => raise(onPlayerDiedRecieved));
            connection.RegisterHandler(NetworkConnector.GameEndedMsg, (msg) => SharedManager.Instance.MainScene.GameEnded());
            connection.RegisterHandler(NetworkConnector.PlayerIdMsg, (msg) =>
            {
                if (onPlayerIdMessageRecieved != null)
                    onPlayerIdMessageRecieved(msg.ReadMessage<IntegerMessage>());
            });
            connection.RegisterHandler(NetworkConnector.RankingMsg, (msg) =>
            {
                if (onCurrentRankingReceived != null)
                    onCurrentRankingReceived(msg.ReadMessage<IntegerMessage>().value);
            });
            connection.RegisterHandler(NetworkConnector.ScoreMsg, (msg) =>
            {
                if (onScoreReceived != null)
                    onScoreReceived(msg.ReadMessage<IntegerMessage>().value);
            });
            connection.Connect(foundAddress, foundPort);
        }

        return true;
    }

    static void raise(Action action)
    {
        if (action != null)
            action();
    }

    /// <summary>
    /// Each frame: a connected phone's touches go to the host.
    /// </summary>
    public void Update()
    {
        if (IsConnected)
        {
            if (Input.GetMouseButtonDown(0))
                connection.Send(NetworkConnector.InputDownMsg, new EmptyMessage());

            if (Input.GetMouseButtonUp(0))
                connection.Send(NetworkConnector.InputUpMsg, new EmptyMessage());
        }
    }

    /// <summary>
    /// Leaves the host's game; the search goes on, so the phone can join again.
    /// </summary>
    public void Disconnect()
    {
        if (connection != null)
        {
            connection.Disconnect();
            connection = null;
        }
    }

    /// <summary>
    /// Leaves the game and stops searching.
    /// </summary>
    public void Stop()
    {
        Disconnect();

        if (discovery != null)
            discovery.StopBroadcast();
    }
}
