/*
 * Plays a repeating shine on one Image by driving two float properties on its own material. After
 * enable it waits 0.3 seconds, then loops a delay, a moving flash, another delay and a static
 * flash. Each step re-enables the Image so the change is drawn. Disabling resets both flash values
 * to 0, and destroying the component destroys the material.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Sirenix.OdinInspector;

[RequireComponent(typeof(Image))]
public class UIShiningEffect : UIRefreshableItem
{
    [SerializeField]
    [Required]
    private Image image;

    [SerializeField]
    private AnimationCurve movingFlashCurve;
    [SerializeField]
    private AnimationCurve staticFlashCurve;
    [SerializeField]
    private float movingFlashDuration;
    [SerializeField]
    private float staticFlashDuration;
    [SerializeField]
    private float delayBetweenStaticToMoving;
    [SerializeField]
    private float delayBetweenMovingToStatic;

    /// <summary>
    /// Kept apart from image.enabled because each phase update switches the Image off and back to
    /// this value.
    /// </summary>
    private bool visible = true;
    
    /// <summary>
    /// When the component is reset in the editor, the Image on the same object is picked up.
    /// </summary>
    private void Reset()
    {
        image = GetComponent<Image>();
    }

    public override void InitialSetup()
    {
        // Each effect gets the material from GetNewInstantiatedMaterial, which OnDestroy later
        // destroys.
        image.material = MaterialsFactory.Instance.GetNewInstantiatedMaterial(InstantiableMaterialType.Shining);
    }

    public override void RefreshTheme(UITheme theme)
    {

    }

    public void SetVisible(bool visible)
    {
        this.visible = visible;
        image.enabled = visible;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(Anim());
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        SetMovingFlashPhase(0);
        SetStaticFlashPhase(0);
    }

    private void OnDestroy()
    {
        Destroy(image.material);
    }

    private IEnumerator Anim()
    {
        // These wait objects are created once and reused every time the endless loop goes round.
        var fromStaticToMovingDelay = new WaitForSeconds(delayBetweenStaticToMoving);
        var fromMovingToStaticDelay = new WaitForSeconds(delayBetweenMovingToStatic);

        yield return new WaitForSeconds(0.3f);

        while (true)
        {
            yield return fromStaticToMovingDelay;
            yield return AnimMovingFlash();
            yield return fromMovingToStaticDelay;
            yield return AnimStaticFlash();
        }
    }

    /// <summary>
    /// The curve is read before the phase moves forward, so the first frame shows the curve at 0.
    /// Example: a 0.5 second duration at 60 fps adds about 0.033 per frame, so the flash takes
    /// about 30 frames. A zero duration makes the step infinite, so the loop ends after one frame.
    /// </summary>
    private IEnumerator AnimMovingFlash()
    {
        float phase = 0;
        while (phase < 1)
        {
            SetMovingFlashPhase(movingFlashCurve.Evaluate(phase));
            yield return null;
            phase += Time.deltaTime / movingFlashDuration;
        }

        // The moving flash ends at 1, while the static flash below resets to 0.
        SetMovingFlashPhase(1);
    }

    private IEnumerator AnimStaticFlash()
    {
        float phase = 0;
        while (phase < 1)
        {
            SetStaticFlashPhase(staticFlashCurve.Evaluate(phase));
            yield return null;
            phase += Time.deltaTime / staticFlashDuration;
        }

        SetStaticFlashPhase(0);
    }

    private void SetMovingFlashPhase(float phase)
    {
        image.material.SetFloat("_MovingFlashPhase", phase);

        // Switching the Image off and back on makes it redraw with the new material value.
        image.enabled = false;
        image.enabled = visible;
    }

    private void SetStaticFlashPhase(float phase)
    {
        image.material.SetFloat("_StaticFlashPhase", phase);

        image.enabled = false;
        image.enabled = visible;
    }
}
