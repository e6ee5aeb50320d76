using System;
using UnityEngine;

public class SegmentController : MonoBehaviour
{
    public void Pass()
    {
        throw new NotImplementedException();
    }
}
