using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Networking.NetworkSystem;

/// <summary>
/// The host's side of local multiplayer: the connected phones, their input, and what the host tells
/// each of them.
/// </summary>
public class Server
{
    /// <summary>
    /// The connected phones; a phone's index here is its connectedPlayerIndex.
    /// </summary>
    public List<ClientInfo> Clients = new List<ClientInfo>();

    // The input of each phone, at its index in Clients.
    private List<Controller> controllers = new List<Controller>();

    private NetworkDiscovery discovery;

    /// <summary>
    /// Listens for phones on the connection port and answers their searches on the discovery port.
    /// </summary>
    public void Start()
    {
        NetworkServer.RegisterHandler(MsgType.Connect, onClientConnected);
        NetworkServer.RegisterHandler(MsgType.Disconnect, onClientDisconnected);
        NetworkServer.RegisterHandler(NetworkConnector.InputDownMsg, (msg) => controllerOf(msg).InputDown());
        NetworkServer.RegisterHandler(NetworkConnector.InputUpMsg, (msg) => controllerOf(msg).InputUp());
        NetworkServer.Listen(NetworkConnector.HostAddress, NetworkConfiguration.connectionPort);

        discovery = new NetworkDiscovery();
        discovery.serverAddress = NetworkConnector.HostAddress;
        discovery.broadcastPort = NetworkConfiguration.discoveryPort;
        discovery.broadcastData = NetworkConfiguration.connectionPort.ToString();
        discovery.StartAsServer();
    }

    /// <summary>
    /// Stops answering and closes every phone's connection.
    /// </summary>
    public void Stop()
    {
        discovery.StopBroadcast();
        NetworkServer.Shutdown();
    }

    /// <summary>
    /// Outside a round, phones that went away leave the list (during one, their index stays theirs).
    /// </summary>
    public void Update()
    {
        if (GameManager.Instance == null)
        {
            for (int i = Clients.Count - 1; i >= 0; i--)
            {
                if (Clients[i].connectionId < 0)
                {
                    Clients.RemoveAt(i);
                    controllers.RemoveAt(i);
                }
            }
        }
    }

    void onClientConnected(NetworkMessage msg)
    {
        ClientInfo info = new ClientInfo();
        info.connectionId = msg.conn.connectionId;
        Clients.Add(info);
        controllers.Add(new Controller());
        Debug.Log("Player connected: " + msg.conn.address);

        SendPlayerId(Clients.Count - 1, SharedManager.Instance.SelectedPlayer);
    }

    void onClientDisconnected(NetworkMessage msg)
    {
        int index = indexOf(msg);
        Debug.Log("Player disconnected: " + msg.conn.address);
        Clients[index].connectionId = -1;
        controllers[index].Disconnect();
        Update();
    }

    int indexOf(NetworkMessage msg)
    {
        return Clients.FindIndex((c) => c.connectionId == msg.conn.connectionId);
    }

    Controller controllerOf(NetworkMessage msg)
    {
        return controllers[indexOf(msg)];
    }

    /// <summary>
    /// The input of the phone at connectedPlayerIndex.
    /// </summary>
    public Controller GetController(int connectedPlayerIndex)
    {
        return controllers[connectedPlayerIndex];
    }

    public void SendGameStarted()
    {
        sendToAll(NetworkConnector.GameStartedMsg, new EmptyMessage());
    }

    public void SendPlayerId(int connectedPlayerIndex, int characterId)
    {
        send(connectedPlayerIndex, NetworkConnector.PlayerIdMsg, new IntegerMessage(characterId));
    }

    public void SendPlayerDied(int connectedPlayerIndex)
    {
        send(connectedPlayerIndex, NetworkConnector.PlayerDiedMsg, new EmptyMessage());
    }

    public void SendRanking(int connectedPlayerIndex, int ranking)
    {
        send(connectedPlayerIndex, NetworkConnector.RankingMsg, new IntegerMessage(ranking));
    }

    public void SendScore(int connectedPlayerIndex, int score)
    {
        send(connectedPlayerIndex, NetworkConnector.ScoreMsg, new IntegerMessage(score));
    }

    public void SendGameEnded()
    {
        sendToAll(NetworkConnector.GameEndedMsg, new EmptyMessage());
    }

    void send(int connectedPlayerIndex, short msgType, MessageBase msg)
    {
        NetworkServer.SendToClient(Clients[connectedPlayerIndex].connectionId, msgType, msg);
    }

    void sendToAll(short msgType, MessageBase msg)
    {
        for (int i = 0; i < Clients.Count; i++)
        {
            send(i, msgType, msg);
        }
    }
}
