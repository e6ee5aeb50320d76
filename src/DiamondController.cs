/*
 * Adds a collected pickup's value to the shared diamond total, then hides it.
 */
using System;
using UnityEngine;

public class DiamondController : MonoBehaviour
{
    public void Collect(int value)
    {
        SharedManager.Instance.Diamonds += value;
        gameObject.SetActive(false);
    }
}
