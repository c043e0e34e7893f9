using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A scroll list that takes no drag input of its own: the player's input comes through
/// UIScrollRectInput, and the tutorial scrolls it with ScrollToPhase.
/// </summary>
public class UIScrollRectDisabledUnityInput : ScrollRect
{
    private Coroutine scrollCor;

    /// <summary>
    /// Moves the vertical position to phase (1 is the top, 0 the bottom) over duration seconds. A
    /// hidden list cannot animate, so it jumps there.
    /// </summary>
    public void ScrollToPhase(float phase, float duration)
    {
        if (scrollCor != null)
        {
            StopCoroutine(scrollCor);
            scrollCor = null;
        }

        if (gameObject.activeInHierarchy)
        {
            scrollCor = StartCoroutine(ScrollCor(phase, duration));
        }
        else
        {
            verticalNormalizedPosition = phase;
        }
    }

    private IEnumerator ScrollCor(float targetPhase, float duration)
    {
        float startPhase = verticalNormalizedPosition;
        float phase = 0;
        while (phase < 1)
        {
            verticalNormalizedPosition = Mathf.Lerp(startPhase, targetPhase, phase);
            yield return null;
            phase += Time.deltaTime / duration;
        }

        verticalNormalizedPosition = targetPhase;
        scrollCor = null;
    }
}
