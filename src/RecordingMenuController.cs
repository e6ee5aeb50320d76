using UnityEngine;

/// <summary>
/// Gameplay recording switches of the main menu; shown only where recording is supported.
/// </summary>
public class RecordingMenuController : MonoBehaviour
{
    public void SetEnabled(bool value)
    {
        gameObject.SetActive(value);
    }

    public void ChangeAvailability()
    {
        SetEnabled(PluginManager.IsRecordingSupported());
    }
}
