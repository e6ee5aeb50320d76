// Stand-in for the plugin's device utilities: opening an installed app prints what it would open
// and keeps it in Opened.
using System.Collections.Generic;
using UnityEngine;

public class AndroidUtilitiesManager
{
    public static readonly AndroidUtilitiesManager Instance = new AndroidUtilitiesManager();

    public readonly List<string> Opened = new List<string>();

    public void OpenApp(string appId)
    {
        Debug.Log("[AndroidUtilitiesManager] open app " + appId);
        Opened.Add(appId);
    }
}
