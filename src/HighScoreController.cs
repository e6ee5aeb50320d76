using System;
using UnityEngine;

/// <summary>
/// The lane at the best score's height; the player breaks it on passing.
/// </summary>
public class HighScoreController : MonoBehaviour
{
    public Animator BreakAnimator;
    public GameObject Lane;

    public void PlayBreakAnimation()
    {
        if (BreakAnimator != null)
            BreakAnimator.SetTrigger("Break");

        Lane.SetActive(false);
    }
}
