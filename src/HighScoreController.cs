using System;
using UnityEngine;

public class HighScoreController : MonoBehaviour
{
    public void PlayBreakAnimation()
    {
        throw new NotImplementedException();
    }
}
