/*
 * Popup controller that forwards Init, Show and the close button to its visual manager, and quits
 * the application from the quit button.
 */
using UnityEngine;
using Sirenix.OdinInspector;

public class UIWithdrawConsentPopupManager : MonoBehaviour
{
    [SerializeField]
    [Required]
    private UIWithdrawConsentPopupVisualManager visualManager;

    public void Init()
    {
        visualManager.Init();
    }

    public void Show()
    {
        visualManager.Show();
    }

    public void OnCloseButton()
    {
        Hide();
    }

    public void OnQuitButton()
    {
        Application.Quit();
    }

    private void Hide()
    {
        visualManager.Hide();
    }
}
