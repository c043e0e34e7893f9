using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Covers the screen with a colour, calls back while it is covered and uncovers it again.
/// </summary>
public class ScreenFader : Singleton<ScreenFader>
{
    [SerializeField] private Image image;

    private Coroutine fadeCor;

    /// <summary>
    /// The screen starts uncovered.
    /// </summary>
    protected override void Awakened()
    {
        image.enabled = false;
    }

    /// <summary>
    /// A fade that is still running is stopped, so only the newest fade's callback runs.
    /// </summary>
    public void FadeInOut(float fadeInDuration, float fadeOutDuration, Color color, float coveredDuration, Action callbackWhenCovered)
    {
        if (fadeCor != null)
        {
            StopCoroutine(fadeCor);
        }

        fadeCor = StartCoroutine(FadeInOutCor(fadeInDuration, fadeOutDuration, color, coveredDuration, callbackWhenCovered));
    }

    private IEnumerator FadeInOutCor(float fadeInDuration, float fadeOutDuration, Color color, float coveredDuration, Action callbackWhenCovered)
    {
        image.color = color.ChangeA(0);
        image.enabled = true;

        yield return Fade(0, color.a, fadeInDuration);

        callbackWhenCovered?.Invoke();
        yield return new WaitForSeconds(coveredDuration);

        yield return Fade(color.a, 0, fadeOutDuration);

        image.enabled = false;
        fadeCor = null;
    }

    private IEnumerator Fade(float from, float to, float duration)
    {
        float phase = 0;
        while (phase < 1)
        {
            image.color = image.color.ChangeA(Mathf.Lerp(from, to, phase));
            yield return null;
            phase += Time.deltaTime / duration;
        }

        image.color = image.color.ChangeA(to);
    }
}
