using UnityEngine;

/// <summary>
/// Shows the character's name.
/// </summary>
public class CharacterNameDisp : MonoBehaviour, IDisp
{
    public TextMesh NameLabel;

    public void Init(CharacterInfo info)
    {
        NameLabel.text = info.Name;
    }
}
