using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Turns this object a full angle around Z to draw the player's attention. A start while the
/// animation runs is ignored, so callers may ask for it every frame.
/// </summary>
public class RotationAnimation : MonoBehaviour
{
    [SerializeField] private float angle = 360f;
    [SerializeField] private float duration = 0.5f;

    public event Action OnAnimationEnd;

    private bool isAnimating;

    /// <summary>
    /// onEnd may be null; it runs after OnAnimationEnd.
    /// </summary>
    public void StartAnimation(Action onEnd)
    {
        if (isAnimating || !gameObject.activeInHierarchy)
        {
            return;
        }

        StartCoroutine(AnimationCor(onEnd));
    }

    private void OnDisable()
    {
        isAnimating = false;
    }

    private IEnumerator AnimationCor(Action onEnd)
    {
        isAnimating = true;

        // The steps add up to exactly angle, so the object ends where it started after a full turn.
        float phase = 0;
        while (phase < 1)
        {
            yield return null;
            float nextPhase = Mathf.Clamp01(phase + Time.deltaTime / duration);
            transform.Rotate(0, 0, (nextPhase - phase) * angle);
            phase = nextPhase;
        }

        isAnimating = false;
        OnAnimationEnd?.Invoke();
        onEnd?.Invoke();
    }
}
