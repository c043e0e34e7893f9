/*
 * Base for UI parts that follow the current theme. Each one registers with the refreshable items
 * manager once that manager exists and unregisters or re-registers as it is disabled or enabled.
 * Theme changes arrive through RefreshThemeMain, which stores the theme before subclasses apply
 * it.
 */
using UnityEngine;

public abstract class UIRefreshableItem : MonoBehaviour
{
    protected UITheme currentTheme;

    /// <summary>
    /// Stays false until the first successful registration, so OnEnable and OnDisable do nothing
    /// before that point.
    /// </summary>
    private bool initialized;

    protected virtual void Start()
    {
        TryInitialize();
    }

    private void Update()
    {
        // Retries each frame, because the manager may not exist yet when Start runs; after
        // registration the initialized check makes this a no-op.
        TryInitialize();
    }

    private void TryInitialize()
    {
        if (!initialized)
        {
            if (UIManager.RefreshableItemsManager != null)
            {
                UIManager.RefreshableItemsManager.RegisterRefreshableItem(this);
                initialized = true;
            }
        }
    }

    /// <summary>
    /// OnEnable runs before Start, so the first registration happens in TryInitialize. This only
    /// re-registers after a later disable.
    /// </summary>
    protected virtual void OnEnable()
    {
        if (initialized)
        {
            if (UIManager.RefreshableItemsManager != null)
            {
                UIManager.RefreshableItemsManager.RegisterRefreshableItem(this);
            }
        }
    }

    protected virtual void OnDisable()
    {
        if (initialized)
        {
            if (UIManager.RefreshableItemsManager != null)
            {
                UIManager.RefreshableItemsManager.UnregisterRefreshableItem(this);
            }
        }
    }

    public abstract void InitialSetup();

    /// <summary>
    /// Stores the theme in currentTheme first, so subclasses can read it later, then calls the
    /// subclass's RefreshTheme.
    /// </summary>
    public void RefreshThemeMain(UITheme theme)
    {
        currentTheme = theme;
        RefreshTheme(theme);
    }
    public abstract void RefreshTheme(UITheme theme);
}
