using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Button on this object follows the state given to RefreshButtonState, so a disabled 3D button
/// cannot be clicked.
/// </summary>
[RequireComponent(typeof(Button))]
public class Button3DClickAnimationController : MonoBehaviour
{
    private Button button;
    private bool interactable = true;

    public bool Interactable => interactable;

    public void Init()
    {
        RefreshButtonState(interactable);
    }

    /// <summary>
    /// Also called on objects that were never active, so the Button is looked up here and not in
    /// Awake.
    /// </summary>
    public void RefreshButtonState(bool interactable)
    {
        this.interactable = interactable;

        if (button == null)
        {
            button = GetComponent<Button>();
        }

        button.interactable = interactable;
    }
}
