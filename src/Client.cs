using System;
using UnityEngine;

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

    public bool ConnectIfAvalible()
    {
        throw new NotImplementedException();
    }
}
