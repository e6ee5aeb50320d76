using System;
using UnityEngine;

/// <summary>
/// The frame drawn around the button that the pad has selected.
/// </summary>
public class HighlightController : MonoBehaviour
{
    public void DisableHighlight()
    {
        throw new NotImplementedException();
    }
}
