using UnityEngine.UI;

/// <summary>
/// A Button that tells whether the pointer is held down on it. The pointer reports through
/// OnPointerDown and OnPointerUp.
/// </summary>
public class ButtonWithPressedState : Button
{
    private bool pressed;

    public bool Pressed => pressed && interactable;

    public void OnPointerDown()
    {
        pressed = true;
    }

    public void OnPointerUp()
    {
        pressed = false;
    }
}
