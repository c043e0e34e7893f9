using I2.Loc;
using Sirenix.OdinInspector;
using UnityEngine;

/// <summary>
/// Tells that the next world is not playable yet; the title is that world's name.
/// </summary>
public class UIComingSoonPopup : MonoBehaviour
{
    [SerializeField, Required] private Localize titleText;

    public void Init(string title)
    {
        titleText.SetTerm(TermManager.GetWorldTerm(title));
    }

    public void OnCloseButton()
    {
        gameObject.SetActive(false);
        PopupManager.Instance.IsAnyPopUpActive = false;
    }
}
