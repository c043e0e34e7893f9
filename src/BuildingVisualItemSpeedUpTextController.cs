using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the "speed up" text over a building card for a moment when the building reaches a speed
/// boost level.
/// </summary>
public class BuildingVisualItemSpeedUpTextController : MonoBehaviour
{
    [SerializeField] private GameObject speedUpText;
    [SerializeField] private float displayDuration = 1.5f;

    public void PlaySpeedUpAnimation()
    {
        // A card scrolled out of view is inactive; there is nothing to show then.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        StopAllCoroutines();
        StartCoroutine(PlayCor());
    }

    private void OnDisable()
    {
        speedUpText.SetActive(false);
    }

    private IEnumerator PlayCor()
    {
        speedUpText.SetActive(true);
        yield return new WaitForSeconds(displayDuration);
        speedUpText.SetActive(false);
    }
}
