/*
 * Builds a Bounds box whose corners are the given min and max points.
 */
using System;
using UnityEngine;

public static class MenuNavUtils
{
    public static Bounds CalculateBoundFromMinMax(Vector3 min, Vector3 max)
    {
        Bounds bounds = new Bounds();
        bounds.SetMinMax(min, max);
        return bounds;
    }
}
