/*
 * Tints a referenced text mesh toward a pressed color when a UI item goes down, then back to its
 * resting color, either instantly or through a timed coroutine tween. OnEnable subscribes to the
 * item's down event and, when holding is allowed, to its up or release event. The button handlers
 * only set the shared start and target colors, and start the coroutine only when none is running,
 * so a running tween picks up the new endpoints. When holding is not allowed, the coroutine chains
 * the return tween itself.
 */
using System.Collections;
using UnityEngine;

[AddComponentMenu("2D Toolkit/UI/tk2dUITweenColorTextItem")]
public class tk2dUITweenColorTextItem : tk2dUIBaseItemControl
{
    public tk2dTextMesh ReferencedTextMesh;
    public Color onDownColor = Color.white;
    /// <summary>
    /// Resting color, read once from the text mesh in Awake and restored on every OnEnable.
    /// </summary>
    private Color onUpColor;
    public float tweenDuration = 0.1f;

    public bool canButtonBeHeldDown = true;
    [SerializeField]
    private bool useOnReleaseInsteadOfOnUp;

    private Color tweenTargetColor = Color.white;
    private Color tweenStartingColor = Color.white;

    /// <summary>
    /// Blocks a second coroutine from starting; the running one reads the start and target colors
    /// again on each frame.
    /// </summary>
    private bool internalTweenInProgress = false;
    private float tweenTimeElapsed = 0.0f;

    public bool UseOnReleaseInsteadOfOnUp
    {
        get { return useOnReleaseInsteadOfOnUp; }
    }


    void Awake()
    {
        onUpColor = ReferencedTextMesh.color;
    }

    void OnEnable()
    {
        if (uiItem)
        {
            uiItem.OnDown += ButtonDown;
            if (canButtonBeHeldDown)
            {
                if (useOnReleaseInsteadOfOnUp)
                {
                    uiItem.OnRelease += ButtonUp;
                }
                else
                {
                    uiItem.OnUp += ButtonUp;
                }
            }
        }

        internalTweenInProgress = false;
        tweenTimeElapsed = 0.0f;
        ReferencedTextMesh.color = onUpColor;
    }

    void OnDisable()
    {
        if (uiItem)
        {
            uiItem.OnDown -= ButtonDown;
            // Both are removed, so a mode changed since OnEnable leaves no handler behind.
            if (canButtonBeHeldDown)
            {
                uiItem.OnRelease -= ButtonUp;
                uiItem.OnUp -= ButtonUp;
            }
        }
    }

    

    private void ButtonDown()
    {
        if (tweenDuration <= 0.0f) // Immeditae change, skip tween
        {
            ReferencedTextMesh.color = onDownColor;

        }
        else
        {
            // Snaps back to the resting color first, so each pressed tween starts from onUpColor
            // and not from a half-faded color.
            ReferencedTextMesh.color = onUpColor;

            tweenTargetColor = onDownColor;
            tweenStartingColor = ReferencedTextMesh.color;
            if (!internalTweenInProgress)
            {
                StartCoroutine(ColorTween());
                internalTweenInProgress = true;
            }
        }
    }

    void ButtonUp()
    {
        if (tweenDuration <= 0.0f) // Immeditae change, skip tween
        {
            ReferencedTextMesh.color = onUpColor;
        }
        else
        {
            tweenTargetColor = onUpColor;
            tweenStartingColor = ReferencedTextMesh.color;
            if (!internalTweenInProgress)
            {
                StartCoroutine(ColorTween());
                internalTweenInProgress = true;
            }
        }
    }


    IEnumerator ColorTween()
    {
        tweenTimeElapsed = 0.0f;
        // Time is added only after the yield, so the first frame shows the start color; with a
        // duration of 0.1, after 0.05 seconds the color is halfway.
        while (tweenTimeElapsed < tweenDuration)
        {
            ReferencedTextMesh.color = Color.Lerp(tweenStartingColor, tweenTargetColor, tweenTimeElapsed / tweenDuration);

            yield return null;
            tweenTimeElapsed += tk2dUITime.deltaTime;
        }
        ReferencedTextMesh.color = tweenTargetColor;

        internalTweenInProgress = false;

        // No up handler is subscribed in this mode, so the tween runs its own return to onUpColor.
        if(!canButtonBeHeldDown)
        {
            if (tweenDuration <= 0.0f) // Immeditae change, skip tween
            {
                ReferencedTextMesh.color = onUpColor;
            }
            else
            {
                tweenTargetColor = onUpColor;
                tweenStartingColor = ReferencedTextMesh.color;

                StartCoroutine(ColorTween());
                internalTweenInProgress = true;
            }
        }
    }

    public void InternalSetUseOnReleaseInsteadOfOnUp(bool state)
    {
        // Subscriptions are chosen in OnEnable, so the new mode applies only after the component
        // is enabled again.
        useOnReleaseInsteadOfOnUp = state;
    }
}
