/*
 * Base for three-layer buttons (normal, pressed and an optional outline image) whose look follows
 * a predicate polled every frame. Init stores the predicate and an optional callback and sets up
 * the click animation and the shadowed texts. InitialSetup caches the three materials that the
 * subclass names. From then on, LateUpdate and each theme refresh evaluate the predicate and push
 * the result to the normal image material, coin items, callback, click animation, texts and
 * shining effect. Subclasses supply only the material types and the text colour methods.
 */
using System;
using System.Collections.Generic;
using IdleCore;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button3DClickAnimationController))]
public abstract class UI3DButtonVisuals : UIRefreshableItem
{
    [SerializeField, Required] private Image normalImage;
    [SerializeField, Required] private Image pressedImage;
    [SerializeField]           private Image outlineImage;
    [SerializeField, Required] private List<UICoinRefreshableItem> coinItems;
    [SerializeField, Required] private Button3DClickAnimationController buttonAnimationController;
    [SerializeField, Required] private List<UITextWithShadow> textsWithShadow;
    [SerializeField]           private UIShiningEffect shiningEffect;

    private Cash cost;
    
    /// <summary>
    /// A null predicate means the button is always treated as active.
    /// </summary>
    private ShouldBeButtonActive     shouldBeButtonActive;
    /// <summary>
    /// Called on every refresh, not only when the state flips, with the active flag and the base
    /// class's current theme.
    /// </summary>
    private Action<bool, UITheme>    refreshStuffWhenButtonStateChanged;

    private Material activeButtonMaterial;
    private Material clickedButtonMaterial;
    private Material disabledButtonMaterial;
    
    private bool? lastButtonActive;

    /// <summary>
    /// Both delegates may be null; hasShadowForIcons is passed to every shadowed text together with
    /// the subclass's colour methods.
    /// </summary>
    public void Init(ShouldBeButtonActive shouldBeButtonActive = null, Action<bool, UITheme> refreshStuffWhenButtonStateChanged = null,
        bool hasShadowForIcons = false)
    {
        this.shouldBeButtonActive = shouldBeButtonActive;
        this.refreshStuffWhenButtonStateChanged = refreshStuffWhenButtonStateChanged;

        if (buttonAnimationController != null)
        {
            buttonAnimationController.Init();
        }

        foreach (var textWithShadow in textsWithShadow)
        {
            textWithShadow.Init(GetTextWithShadowColorMethods(), hasShadowForIcons);
        }
    }

    protected abstract GlobalMaterialType GetActiveButtonMaterialType();
    protected abstract GlobalMaterialType GetClickedButtonMaterialType();
    protected abstract GlobalMaterialType GetDisabledButtonMaterialType();

    protected abstract TextWithShadowColorMethods GetTextWithShadowColorMethods();

    /// <summary>
    /// Must run before the first state refresh, because RefreshButtonState assigns these cached
    /// materials to the normal image. Only the pressed image gets its material here; it keeps the
    /// clicked material in both states.
    /// </summary>
    public override void InitialSetup()
    {
        activeButtonMaterial = MaterialsFactory.Instance.GetGlobalMaterial(GetActiveButtonMaterialType());
        clickedButtonMaterial = MaterialsFactory.Instance.GetGlobalMaterial(GetClickedButtonMaterialType());
        disabledButtonMaterial = MaterialsFactory.Instance.GetGlobalMaterial(GetDisabledButtonMaterialType());

        pressedImage.material = clickedButtonMaterial;
    }

    /// <summary>
    /// The button state is refreshed first. The images are then disabled and re-enabled, ending
    /// enabled, and the outline is recoloured and toggled only when one is assigned.
    /// </summary>
    public override void RefreshTheme(UITheme theme)
    {
        TryRefreshButtonState();

        if (outlineImage != null)
        {
            outlineImage.color = theme.FortuneWheelButtonsOutline;
        }

        normalImage.enabled = false;
        normalImage.enabled = true;

        pressedImage.enabled = false;
        pressedImage.enabled = true;

        if (outlineImage != null)
        {
            outlineImage.enabled = false;
            outlineImage.enabled = true;
        }
    }

    private void LateUpdate()
    {
        TryRefreshButtonState();
    }

    private void TryRefreshButtonState()
    {
        // A missing predicate counts as active, so a button initialised without one is never shown
        // disabled.
        var buttonActive = shouldBeButtonActive == null || shouldBeButtonActive();
        RefreshButtonState(buttonActive);
        
        lastButtonActive = buttonActive;
    }
    
    private void RefreshButtonState(bool buttonActive)
    {
        // Only the normal image's material changes with the state; the pressed image keeps the
        // clicked material set in InitialSetup.
        if (buttonActive)
        {
            normalImage.material = activeButtonMaterial;
        }
        else
        {
            normalImage.material = disabledButtonMaterial;
        }
        
        coinItems.ForEach(x => x.SetIsColored(buttonActive));

        refreshStuffWhenButtonStateChanged?.Invoke(buttonActive, currentTheme);

        buttonAnimationController.RefreshButtonState(buttonActive);
        
        foreach (var textWithShadow in textsWithShadow)
        {
            textWithShadow.RefreshTextsState(buttonActive);
        }

        if (shiningEffect != null)
        {
            shiningEffect.SetVisible(buttonActive);
        }
    }
}
