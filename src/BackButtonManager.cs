using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the back actions of the open screens; the device back key runs the last one added.
/// Lives on the immortal manager object.
/// </summary>
public class BackButtonManager : MonoBehaviour
{
    public static BackButtonManager Instance { get; private set; }

    private List<Action> backActions = new List<Action>();

    void Awake()
    {
        Instance = this;
    }

    public void AddBackAction(Action action)
    {
        backActions.Add(action);
    }

    /// <summary>
    /// A back action with a flag runs with true.
    /// </summary>
    public void AddBackAction(Action<bool> action)
    {
        backActions.Add(() => action(true));
    }

    public void Clear()
    {
        backActions.Clear();
    }

    public void PerformBack()
    {
        if (backActions.Count == 0)
        {
            return;
        }

        Action action = backActions[backActions.Count - 1];
        backActions.RemoveAt(backActions.Count - 1);
        action();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PerformBack();
        }
    }
}
