using Sirenix.OdinInspector;
using UnityEngine;
using CrimsonPlugins;

/// <summary>
/// Terms popup shown until the player accepts them. The popup is shown and hidden through holder.
/// </summary>
public class UIEulaPopupManager : MonoBehaviour
{
    [SerializeField, Required] private GameObject holder;

    public void Show()
    {
        holder.SetActive(true);
    }

    /// <summary>
    /// Accepting stores the answer and gives consent to ads and analytics before the popup closes.
    /// </summary>
    public void OnAcceptButton()
    {
        DeviceData.IsGDPRAccepted = true;
        AdAdapter.Instance.SetConsent(true);
        CA.CA.Instance.SetOptOut(false);
        Hide();
    }

    private void Hide()
    {
        holder.SetActive(false);
        PopupManager.Instance.IsAnyPopUpActive = false;
    }
}
