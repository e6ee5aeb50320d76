/// <summary>
/// A phone connected to the hosted game.
/// </summary>
public class ClientInfo
{
    public int connectionId;
    public int userDataInt;
}
