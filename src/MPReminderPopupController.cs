using UnityEngine;

/// <summary>
/// Reminds a player who never played multiplayer to try it. Needs a PopupController on the same
/// object.
/// </summary>
public class MPReminderPopupController : MonoBehaviour
{
    public void Show()
    {
        GetComponent<PopupController>().Show();
    }

    public void CloseClick()
    {
        AudioManager.Instance.PlayButtonClick();
        GetComponent<PopupController>().Hide();
    }

    public void PlayMultiplayerClick()
    {
        GetComponent<PopupController>().Hide(() =>
        {
            SharedManager.Instance.MainScene.Ghost_MultiplayerClickPublic();
        });
    }
}
