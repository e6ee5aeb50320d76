/*
 * Loads a scene by name in a coroutine: it optionally waits TransitionTime seconds, runs
 * onTransitionIn, loads the scene, then runs onSceneLoaded a frame later, with
 * IsWhileChangingScene set to true throughout.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads scenes, behind a transition when asked. Lives on the immortal manager object.
/// </summary>
public class ScenesManager : MonoBehaviour
{
    public static ScenesManager Instance { get; private set; }

    /// <summary>
    /// True while a load is under way.
    /// </summary>
    public static bool IsWhileChangingScene = false;

    public float TransitionTime = 0.5f;

    void Awake()
    {
        Instance = this;
    }

    public void LoadLevel(string sceneName, Action onTransitionIn, TransitionType transitionIn, TransitionType transitionOut, Action onSceneLoaded, bool useTransition, bool isMultiplayer)
    {
        IsWhileChangingScene = true;
        StartCoroutine(loadLevel(sceneName, onTransitionIn, onSceneLoaded, useTransition));
    }

    IEnumerator loadLevel(string sceneName, Action onTransitionIn, Action onSceneLoaded, bool useTransition)
    {
        if (useTransition)
        {
            // WaitForSeconds counts scaled time, so with Time.timeScale at zero the load never
            // starts.
            yield return new WaitForSeconds(TransitionTime);
        }

        if (onTransitionIn != null)
        {
            onTransitionIn();
        }

        SceneManager.LoadScene(sceneName);
        // LoadScene completes in the next frame, so this wait lets the flag clear and
        // onSceneLoaded run with the new scene already in place.
        yield return null;

        IsWhileChangingScene = false;

        if (onSceneLoaded != null)
        {
            onSceneLoaded();
        }
    }
}
