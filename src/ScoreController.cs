using System;
using UnityEngine;

public class ScoreController : MonoBehaviour
{
    public int Score;

    public int GetScore
    {
        get { return Score; }
    }

    /// <summary>
    /// The lane is collected: it goes away.
    /// </summary>
    public void Collect()
    {
        gameObject.SetActive(false);
    }
}
