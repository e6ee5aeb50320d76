/*
 * Keeps the most recently awakened ButtonManager as Instance and passes a menu button to its
 * highlight controller to highlight.
 */
using System;
using UnityEngine;

public class ButtonManager : MonoBehaviour
{
    public static ButtonManager Instance { get; private set; }

    public HighlightController highlightController;

    void Awake()
    {
        Instance = this;
    }

    public void UpdateHighlight(MenuNavButton button)
    {
        highlightController.HighlightButton(button);
    }
}
