/*
 * Contract for an animated banner element: setup, playback under a transform, end handling, and a
 * sound clip with offset.
 */
using UnityEngine;

public interface BannerAnimationItem
{
    void Init();
    float PlayAnimation(Transform waterfall);
    void OnAnimationEnd();

	AudioClip GetSfxAudioClip();

	float GetSfxTimeOffset();
}
