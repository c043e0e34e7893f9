/*
 * Fades the image's alpha from 0 toward floatMaxAlpha, shaped by the curve over duration seconds,
 * on each enable; disabling stops the fade and the next enable restarts it from 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FadeInOnEnable : MonoBehaviour
{
	[SerializeField] private Image image;
	[SerializeField] private float floatMaxAlpha;
	[SerializeField] private float duration;
	[SerializeField] private AnimationCurve curve;

	private Coroutine fadeCor;

	private void OnEnable()
	{
		// The handle is kept so that OnDisable stops this run.
		fadeCor = StartCoroutine(FadeCor());
	}

	private void OnDisable()
	{
		if(fadeCor != null)
		{
			StopCoroutine(fadeCor);
			fadeCor = null;
		}
	}

	private IEnumerator FadeCor()
	{
		float phase = 0;

		while (phase < 1)
		{
			RefreshVisual(phase);
			yield return null;
			phase += Time.deltaTime / duration;
		}

		// Phase usually overshoots 1 on the last step, so the end value is set at exactly phase 1.
		RefreshVisual(1);
		fadeCor = null;
	}
	private void RefreshVisual(float phase)
	{
		image.color = image.color.ChangeA(Mathf.Lerp(0, floatMaxAlpha, curve.Evaluate(phase)));
	}
}
