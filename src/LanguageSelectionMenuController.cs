using UnityEngine;

/// <summary>
/// Language list; choosing one keeps it as SharedManager.CurrentLanguage.
/// </summary>
public class LanguageSelectionMenuController : MonoBehaviour
{
    public PopupController PopupControl;
    public TextMesh CurrentLanguageLabel;

    public void Show()
    {
        updateLabel();
        PopupControl.Show();
    }

    /// <summary>
    /// Tap on a language: index into SharedManager.Languages.
    /// </summary>
    public void SelectLanguage(int index)
    {
        AudioManager.Instance.PlayButtonClick();
        SharedManager.Instance.CurrentLanguage = index;
        updateLabel();
    }

    void updateLabel()
    {
        if (CurrentLanguageLabel != null)
        {
            CurrentLanguageLabel.text = SharedManager.Languages[SharedManager.Instance.CurrentLanguage];
        }
    }
}
