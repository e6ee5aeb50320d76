using System;
using UnityEngine;

/// <summary>
/// Buys store products and grants what a bought diamond pack gives.
/// </summary>
public class IAPManager : MonoBehaviour
{
    public static IAPManager Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    public void BuyIAP(string key, bool consumable, Action<bool> callback)
    {
        throw new NotImplementedException();
    }
}
