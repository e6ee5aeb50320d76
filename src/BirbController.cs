using UnityEngine;

/// <summary>
/// Reward badge on a menu button: shown with its reward while the reward can still be collected.
/// </summary>
public class BirbController : MonoBehaviour
{
    public GameObject Badge;
    public TextMesh RewardLabel;

    public void ToggleBirb(bool active, int reward)
    {
        Badge.SetActive(active);
        RewardLabel.text = "+" + reward.ToString();
    }
}
