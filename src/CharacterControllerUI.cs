using UnityEngine;

/// <summary>
/// The character as the menus show it: which character it is, and whether it stands on a
/// multiplayer score board.
/// </summary>
public class CharacterControllerUI : MonoBehaviour
{
    public int CharacterID;
    public bool IsMPScore;
    public CharacterInfo Info;

    public void Init(CharacterInfo info, int ind, bool isMPScore)
    {
        Info = info;
        CharacterID = ind;
        IsMPScore = isMPScore;
    }
}
