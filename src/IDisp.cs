/// <summary>
/// A part of a character that shows something of its CharacterInfo.
/// </summary>
public interface IDisp
{
    void Init(CharacterInfo info);
}
