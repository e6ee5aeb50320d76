using System;
using UnityEngine;

/// <summary>
/// Sets this device up as the host or as a remote of a local multiplayer game.
/// </summary>
public static class NetworkConnector
{
    public static Client client;

    public static void SetupAsClient(bool autoSearch, bool autoConnect)
    {
        throw new NotImplementedException();
    }

    public static void Disconnect()
    {
        throw new NotImplementedException();
    }
}
