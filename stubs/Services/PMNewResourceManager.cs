// Stand-in for the plugin's resource loader: a texture that is there (registered with the host
// through EngineHost.RegisterResource, or an image file in the Resources folder beside the program)
// is loaded through UnityEngine.Resources and reported by id through ResourceLoadedEvent; one that
// is not there is reported through FailToLoadResourceEvent.
using System;
using System.IO;
using UnityEngine;

public static class PMNewResourceManager
{
    private static readonly string[] imageExtensions = { ".png", ".jpg", ".jpeg" };

    public static event Action<UnityEngine.Object, string> ResourceLoadedEvent;
    public static event Action<string> FailToLoadResourceEvent;

    public static void LoadResource(string resourceId)
    {
        if (IsThere(resourceId))
        {
            Texture2D resource = Resources.Load<Texture2D>(resourceId);
            if (ResourceLoadedEvent != null)
            {
                ResourceLoadedEvent(resource, resourceId);
            }
        }
        else if (FailToLoadResourceEvent != null)
        {
            FailToLoadResourceEvent(resourceId);
        }
    }

    /// <summary>
    /// Resources.Load hands out a blank placeholder for any missing texture, so presence is checked
    /// here.
    /// </summary>
    private static bool IsThere(string resourceId)
    {
        if (string.IsNullOrEmpty(resourceId))
        {
            return false;
        }
        if (Engine.resources.ContainsKey(resourceId))
        {
            return true;
        }
        foreach (string extension in imageExtensions)
        {
            if (File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", resourceId + extension)))
            {
                return true;
            }
        }
        return false;
    }
}
