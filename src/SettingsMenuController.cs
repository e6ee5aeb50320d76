using System;
using UnityEngine;

/// <summary>
/// Settings screen. Needs a PopupController on the same object.
/// </summary>
public class SettingsMenuController : MonoBehaviour
{
    public Action ActionOnShow;

    public void Show()
    {
        GetComponent<PopupController>().Show(ActionOnShow);
    }

    public void Hide(Action onHidden)
    {
        GetComponent<PopupController>().Hide(onHidden);
    }

    /// <summary>
    /// The language button: settings hide while language selection is open.
    /// </summary>
    public void LanguageSelection()
    {
        MainSceneController main = SharedManager.Instance.MainScene;
        main.isFromLanguage = true;
        Hide(main.LanguageSelection);
    }
}
