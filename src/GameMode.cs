/// <summary>
/// Decides GameManager's setup; MultiPlayer builds phone players only with a server.
/// </summary>
public enum GameMode
{
    GameMode_SinglePlayer,
    GameMode_MultiPlayer
}
