using System;
using UnityEngine;

/// <summary>
/// Buys store products and grants what a bought diamond pack gives.
/// </summary>
public class IAPManager : MonoBehaviour
{
    public static IAPManager Instance { get; private set; }

    /// <summary>
    /// The diamond packs in the order GetDiamondsAmountFromiAP indexes them.
    /// </summary>
    static readonly IAPType[] diamondPacks = new IAPType[]
    {
        IAPType.SmallDiamondPack,
        IAPType.MediumDiamondPack,
        IAPType.BigDiamondPack,
        IAPType.MegaDiamondPack
    };

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Asks the store for the product; its answer grants a bought diamond pack and goes to the callback.
    /// </summary>
    public void BuyIAP(string key, bool consumable, Action<bool> callback)
    {
        AdActionString onSucceeded = null;
        AdActionString onFailed = null;

        Action<string, bool> finish = (product, result) =>
        {
            if (product != key)
            {
                return;
            }

            PluginManager.PurchaseSucceededEvent -= onSucceeded;
            PluginManager.PurchaseFailEvent -= onFailed;

            if (result)
            {
                grant(key);
            }

            if (callback != null)
            {
                callback(result);
            }
        };

        onSucceeded = (product) => finish(product, true);
        onFailed = (product) => finish(product, false);

        PluginManager.PurchaseSucceededEvent += onSucceeded;
        PluginManager.PurchaseFailEvent += onFailed;
        PluginManager.BuyInapp(key, consumable);
    }

    void grant(string key)
    {
        for (int i = 0; i < diamondPacks.Length; i++)
        {
            if (GameConstants.IAPMap[diamondPacks[i]] == key)
            {
                SharedManager.Instance.Diamonds += SharedManager.Instance.GetDiamondsAmountFromiAP(i);
                AudioManager.Instance.PlayOneShoot("diamonds_bonus");
            }
        }
    }
}
