using UnityEngine;

/// <summary>
/// Plays the game's sounds by name. Lives on the immortal manager object.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    public void PlayButtonClick()
    {
        PlayOneShoot("button_click");
    }

    public void PlayOneShoot(string soundName)
    {
        Debug.Log("[Sound] " + soundName);
    }
}
