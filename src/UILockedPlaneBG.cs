using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The closed garage over a building that is not bought yet. On the first purchase it fades away;
/// otherwise it opens and closes at once.
/// </summary>
public class UILockedPlaneBG : MonoBehaviour
{
    [SerializeField] private Image bg;
    [SerializeField] private float openDuration = 0.5f;

    private float closedAlpha = -1f;

    public void Open(bool animated)
    {
        RememberClosedAlpha();
        StopAllCoroutines();

        if (animated && gameObject.activeInHierarchy)
        {
            StartCoroutine(OpenCor());
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void Close()
    {
        RememberClosedAlpha();
        StopAllCoroutines();

        bg.color = bg.color.ChangeA(closedAlpha);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// The alpha set in the scene is the closed look, read before any fade changes it.
    /// </summary>
    private void RememberClosedAlpha()
    {
        if (closedAlpha < 0)
        {
            closedAlpha = bg.color.a;
        }
    }

    private IEnumerator OpenCor()
    {
        float phase = 0;
        while (phase < 1)
        {
            bg.color = bg.color.ChangeA(Mathf.Lerp(closedAlpha, 0, phase));
            yield return null;
            phase += Time.deltaTime / openDuration;
        }

        gameObject.SetActive(false);
        bg.color = bg.color.ChangeA(closedAlpha);
    }
}
