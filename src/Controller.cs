using System;
using UnityEngine;

/// <summary>
/// One player's input: a touch on this device, or a connected phone.
/// </summary>
public class Controller
{
    public event Action onInputDown;
    public event Action onInputUp;
    public event Action onControllerDisconnected;

    public void InputDown()
    {
        if (onInputDown != null)
            onInputDown();
    }

    public void InputUp()
    {
        if (onInputUp != null)
            onInputUp();
    }

    public void Disconnect()
    {
        if (onControllerDisconnected != null)
            onControllerDisconnected();
    }
}
