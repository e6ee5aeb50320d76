/// <summary>
/// What the displays and controllers of a character need to know about it.
/// </summary>
public class CharacterInfo
{
    public int Id;
    public string Name;
}
