using System;
using UnityEngine;

/// <summary>
/// Characters screen: each character's lock state and price, and the selected one.
/// </summary>
public class GetCharactersMenuController : MonoBehaviour
{
    public static bool IsFromGameManager = false;

    public void Init()
    {
        throw new NotImplementedException();
    }

    public void Show()
    {
        throw new NotImplementedException();
    }

    public void RefreshLockState()
    {
        throw new NotImplementedException();
    }
}
