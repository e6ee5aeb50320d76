using System;
using Coredian;
using Coredian.Save;
using UnityEngine;

/// <summary>
/// The game's save: cloud values go through the "iCloud" provider of the save core module, the
/// others through "playerPrefs". Lives on the immortal manager object.
/// </summary>
public class SaveLoadManager : MonoBehaviour
{
    const string cloudProvider = "iCloud";
    const string localProvider = "playerPrefs";

    private static SaveLoadManager instance;
    public static SaveLoadManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<SaveLoadManager>();
            }

            return instance;
        }
    }

    public event Action onCloudLoaded;

    void Awake()
    {
        instance = this;
    }

    static string provider(bool cloud)
    {
        return cloud ? cloudProvider : localProvider;
    }

    public bool GetBool(string key, bool cloud, bool def = false)
    {
        return Core.Save.GetInt(key, def ? 1 : 0, provider(cloud)) != 0;
    }

    public void SetBool(string key, bool value, bool cloud = false)
    {
        Core.Save.SetInt(key, value ? 1 : 0, provider(cloud));
    }

    public int GetInt(string key, bool cloud, int def)
    {
        return Core.Save.GetInt(key, def, provider(cloud));
    }

    public void SetInt(string key, int value, bool cloud)
    {
        Core.Save.SetInt(key, value, provider(cloud));
    }

    /// <summary>
    /// The cloud provider keeps its values on this device, so they are loaded at once.
    /// </summary>
    public void LoadFromCloud(Action callback)
    {
        if (onCloudLoaded != null)
        {
            onCloudLoaded();
        }

        if (callback != null)
        {
            callback();
        }
    }

    public void CloudSave()
    {
        Core.Save.Save(cloudProvider);
    }
}
