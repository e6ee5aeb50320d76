using System;
using UnityEngine;

public class DiamondController : MonoBehaviour
{
    public void Collect(int value)
    {
        throw new NotImplementedException();
    }
}
