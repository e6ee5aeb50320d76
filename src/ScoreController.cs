using System;
using UnityEngine;

public class ScoreController : MonoBehaviour
{
    public int Score;

    public int GetScore
    {
        get { return Score; }
    }

    public void Collect()
    {
        throw new NotImplementedException();
    }
}
