using System;

/// <summary>
/// The host's side of local multiplayer.
/// </summary>
public class Server
{
}
