using System;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Sets this device up as the host or as a remote of a local multiplayer game.
/// </summary>
public static class NetworkConnector
{
    // The game's messages: a phone's touches, and what the host tells a phone.
    public const short InputDownMsg = MsgType.Highest + 1;
    public const short InputUpMsg = MsgType.Highest + 2;
    public const short GameStartedMsg = MsgType.Highest + 3;
    public const short PlayerDiedMsg = MsgType.Highest + 4;
    public const short PlayerIdMsg = MsgType.Highest + 5;
    public const short RankingMsg = MsgType.Highest + 6;
    public const short ScoreMsg = MsgType.Highest + 7;
    public const short GameEndedMsg = MsgType.Highest + 8;

    public static Client client;
    public static Server server;

    private static NetworkDispatcher dispatcher;

    /// <summary>
    /// The host's address, from the setting LOCAL_MP_HOST (a name or a number), else "localhost".
    /// The host listens on it and phones look for the host there.
    /// </summary>
    public static string HostAddress
    {
        get
        {
            string address = Environment.GetEnvironmentVariable("LOCAL_MP_HOST");
            return string.IsNullOrEmpty(address) ? "localhost" : address;
        }
    }

    /// <summary>
    /// A new client in place of the last one: it searches for a host when autoSearch and joins the
    /// first one found when autoConnect.
    /// </summary>
    public static void SetupAsClient(bool autoSearch, bool autoConnect)
    {
        if (client != null)
            client.Stop();

        client = new Client(autoConnect);
        if (autoSearch)
            client.StartSearching();

        setupDispatcher();
    }

    /// <summary>
    /// Hosts a game, or returns the one already hosted.
    /// </summary>
    public static Server SetupAsServer()
    {
        if (server == null)
        {
            server = new Server();
            server.Start();
        }

        setupDispatcher();
        return server;
    }

    /// <summary>
    /// Leaves the joined game and stops hosting.
    /// </summary>
    public static void Disconnect()
    {
        if (client != null)
            client.Disconnect();

        if (server != null)
        {
            server.Stop();
            server = null;
        }
    }

    static void setupDispatcher()
    {
        if (dispatcher == null)
        {
            GameObject obj = new GameObject("NetworkDispatcher");
            dispatcher = obj.AddComponent<NetworkDispatcher>();
            UnityEngine.Object.DontDestroyOnLoad(obj);
        }
    }
}

/// <summary>
/// Runs the client's and the server's per-frame work.
/// </summary>
public class NetworkDispatcher : MonoBehaviour
{
    void Update()
    {
        if (NetworkConnector.server != null)
        {
            NetworkConnector.server.Update();
            HostGameMenuController.ReopenAfterGame();
        }

        if (NetworkConnector.client != null)
            NetworkConnector.client.Update();
    }
}
