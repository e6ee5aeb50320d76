// Stand-in for the iTween animation library: no animation, each tween applies its target value at
// once. Argument keys are matched without regard to case.
using System;
using System.Collections;
using UnityEngine;

public static class iTween
{
    public enum EaseType
    {
        linear,
        easeInBack,
        easeOutBack
    }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hashTable = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hashTable[args[i]] = args[i + 1];
        }
        return hashTable;
    }

    /// <summary>
    /// Moves to "position", or to the current position with "x" or "y" replaced; in local
    /// space when "islocal" is true.
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        bool isLocal = Get(args, "islocal") is bool && (bool)Get(args, "islocal");
        Vector3 position = isLocal ? target.transform.localPosition : target.transform.position;
        if (Get(args, "position") != null)
        {
            position = (Vector3)Get(args, "position");
        }
        if (Get(args, "x") != null)
        {
            position.x = Convert.ToSingle(Get(args, "x"));
        }
        if (Get(args, "y") != null)
        {
            position.y = Convert.ToSingle(Get(args, "y"));
        }

        if (isLocal)
        {
            target.transform.localPosition = position;
        }
        else
        {
            target.transform.position = position;
        }
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        target.transform.localScale = scale;
    }

    /// <summary>
    /// Would grow or shrink from the given scale back to the current one, so the current scale stays.
    /// </summary>
    public static void ScaleFrom(GameObject target, Vector3 scale, float time)
    {
    }

    private static object Get(Hashtable args, string key)
    {
        foreach (DictionaryEntry entry in args)
        {
            if (entry.Key is string && string.Equals((string)entry.Key, key, StringComparison.OrdinalIgnoreCase))
            {
                return entry.Value;
            }
        }
        return null;
    }
}
