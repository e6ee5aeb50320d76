using System;
using System.Collections;
using System.Text;
using UnityEngine;

public static class MoreUtils
{
    /// <summary>
    /// Calls action after the given scaled seconds, as a coroutine of owner.
    /// </summary>
    public static void WaitForSecondsGlobal(MonoBehaviour owner, float seconds, Action action)
    {
        owner.StartCoroutine(waitForSeconds(seconds, action));
    }

    static IEnumerator waitForSeconds(float seconds, Action action)
    {
        yield return new WaitForSeconds(seconds);
        action();
    }

    /// <summary>
    /// Waits for real (unscaled) seconds.
    /// </summary>
    public static IEnumerator WaitForRealSeconds(float seconds)
    {
        float end = Time.realtimeSinceStartup + seconds;
        while (Time.realtimeSinceStartup < end)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Groups thousands with a space, e.g. 12500 gives "12 500".
    /// </summary>
    public static string GetCurrencyString(int value)
    {
        return value.ToString("#,0", new System.Globalization.NumberFormatInfo { NumberGroupSeparator = " " });
    }

    public static string GetString(byte[] bytes)
    {
        return Encoding.UTF8.GetString(bytes);
    }

    public static void ChangeLayersRecursively(this Transform trans, string layerName)
    {
        trans.gameObject.layer = LayerMask.NameToLayer(layerName);
        for (int i = 0; i < trans.childCount; i++)
        {
            trans.GetChild(i).ChangeLayersRecursively(layerName);
        }
    }
}
