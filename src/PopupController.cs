using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows and hides a popup panel with a scale animation; the callbacks run when the animation ends,
/// or at once when asked to be instant.
/// </summary>
public class PopupController : MonoBehaviour
{
    public float AnimationTime = 0.3f;

    public bool IsVisible { get; private set; }

    private List<Action> onHideActions = new List<Action>();

    public void SubscribeToOnHide(Action action)
    {
        onHideActions.Add(action);
    }

    public void Show()
    {
        Show(null);
    }

    public void Show(Action onShown)
    {
        Show(onShown, null, null, iTween.EaseType.easeOutBack, false);
    }

    public void Show(Action onShown, Action onStarted, Action onHalfway, iTween.EaseType easeType, bool instant)
    {
        IsVisible = true;
        gameObject.SetActive(true);
        iTween.ScaleTo(gameObject, Vector3.one, instant ? 0f : AnimationTime);

        if (onStarted != null)
        {
            onStarted();
        }

        StopAllCoroutines();
        StartCoroutine(afterAnimation(instant, onHalfway, onShown));
    }

    public void Hide()
    {
        Hide(null);
    }

    public void Hide(Action onHidden)
    {
        Hide(onHidden, true, iTween.EaseType.easeInBack, false);
    }

    public void Hide(Action onHidden, bool deactivate, iTween.EaseType easeType, bool instant)
    {
        IsVisible = false;
        iTween.ScaleTo(gameObject, Vector3.zero, instant ? 0f : AnimationTime);

        Action done = () =>
        {
            if (deactivate)
            {
                gameObject.SetActive(false);
            }

            for (int i = 0; i < onHideActions.Count; i++)
            {
                onHideActions[i]();
            }

            if (onHidden != null)
            {
                onHidden();
            }
        };

        // A popup that is not shown has nothing to animate: it is hidden at once.
        if (!gameObject.activeInHierarchy)
        {
            done();
            return;
        }

        StopAllCoroutines();
        StartCoroutine(afterAnimation(instant, null, done));
    }

    /// <summary>
    /// Close button of the popup.
    /// </summary>
    public void HideClick()
    {
        if (IsVisible)
        {
            Hide();
        }
    }

    /// <summary>
    /// Hides at once, whatever the popup is doing.
    /// </summary>
    public void HideClickForced()
    {
        Hide(null, true, iTween.EaseType.easeInBack, true);
    }

    IEnumerator afterAnimation(bool instant, Action onHalfway, Action onDone)
    {
        if (!instant)
        {
            yield return new WaitForSeconds(AnimationTime / 2f);
            if (onHalfway != null)
            {
                onHalfway();
            }

            yield return new WaitForSeconds(AnimationTime / 2f);
        }
        else if (onHalfway != null)
        {
            onHalfway();
        }

        if (onDone != null)
        {
            onDone();
        }
    }
}
