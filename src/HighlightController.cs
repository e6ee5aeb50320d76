using System;
using UnityEngine;

/// <summary>
/// The frame drawn around the button that the pad has selected.
/// </summary>
public class HighlightController : MonoBehaviour
{
    /// <summary>
    /// Shows the frame over the button.
    /// </summary>
    public void HighlightButton(MenuNavButton button)
    {
        transform.position = button.ButtonBounds.center;
        gameObject.SetActive(true);
    }

    public void DisableHighlight()
    {
        gameObject.SetActive(false);
    }
}
