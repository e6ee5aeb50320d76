using UnityEngine;

/// <summary>
/// Plays the game's sounds by name. Lives on the immortal manager object.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance { get; private set; }

    /// <summary>
    /// Name of the last sound played.
    /// </summary>
    public string LastPlayed;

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
        LastPlayed = soundName;
        Debug.Log("[Sound] " + soundName);
    }
}
