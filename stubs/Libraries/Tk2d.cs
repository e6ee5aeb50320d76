// Stand-in for 2D Toolkit's UI pieces: the touchable item and its down, up and release events (the
// host or a test presses and releases it), the base of item controls, the text mesh and the UI's
// time step.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
    private bool isPressed;

    public event Action OnDown;
    public event Action OnUp;
    public event Action OnRelease;

    /// <summary>
    /// A touch goes down on the item.
    /// </summary>
    public void SimulatePress()
    {
        isPressed = true;
        if (OnDown != null)
        {
            OnDown();
        }
    }

    /// <summary>
    /// The held touch slides off the item: the item goes up, the touch is not released yet.
    /// </summary>
    public void SimulateExit()
    {
        if (isPressed)
        {
            isPressed = false;
            if (OnUp != null)
            {
                OnUp();
            }
        }
    }

    /// <summary>
    /// The touch is lifted: the item goes up if it still was down, then the release is reported.
    /// </summary>
    public void SimulateRelease()
    {
        SimulateExit();
        if (OnRelease != null)
        {
            OnRelease();
        }
    }
}

public class tk2dUIBaseItemControl : MonoBehaviour
{
    public tk2dUIItem uiItem;
}

public class tk2dTextMesh : MonoBehaviour
{
    public Color color = Color.white;
}

public static class tk2dUITime
{
    public static float deltaTime
    {
        get { return Time.deltaTime; }
    }
}
