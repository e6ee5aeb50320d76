using System;
using UnityEngine;

/// <summary>
/// Hosts a local multiplayer game and waits for phones to join.
/// </summary>
public class HostGameMenuController : MonoBehaviour
{
    public static int CurrentStandingGame = 0;
    public static bool IsAfterGame = false;
    public static bool IsAfterGameBack = false;

    public void HostAGame()
    {
        throw new NotImplementedException();
    }
}
