using System;
using UnityEngine;

public class SegmentController : MonoBehaviour
{
    /// <summary>
    /// The segment is passed: its trigger goes away, so it counts once.
    /// </summary>
    public void Pass()
    {
        gameObject.SetActive(false);
    }
}
