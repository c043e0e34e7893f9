using UnityEngine;

/// <summary>
/// The player's input to a scroll list. The positions are kept in PlayerPrefs under the keys given
/// to Init, so a list opens where the player left it. While input is off the player's presses are
/// ignored.
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class UIScrollRectInput : MonoBehaviour
{
    [SerializeField] private UIScrollRectDisabledUnityInput scrollRect;

    private string horizontalKey;
    private string verticalKey;
    private bool inputEnabled = true;
    private bool isPointerDown;

    public bool IsPointerDown => isPointerDown;

    public void Init(string horizontalKey, string verticalKey)
    {
        this.horizontalKey = horizontalKey;
        this.verticalKey = verticalKey;

        if (PlayerPrefs.HasKey(horizontalKey))
        {
            scrollRect.horizontalNormalizedPosition = PlayerPrefs.GetFloat(horizontalKey);
        }

        if (PlayerPrefs.HasKey(verticalKey))
        {
            scrollRect.verticalNormalizedPosition = PlayerPrefs.GetFloat(verticalKey);
        }

        scrollRect.onValueChanged.AddListener(StorePosition);
    }

    /// <summary>
    /// Sets the vertical position: 1 is the top of the list.
    /// </summary>
    public void SetScrollNormalizedPosition(float position)
    {
        scrollRect.verticalNormalizedPosition = position;
    }

    public void EnableInput()
    {
        inputEnabled = true;
    }

    public void DisableInput()
    {
        inputEnabled = false;
        isPointerDown = false;
    }

    public void OnPointerDown()
    {
        if (inputEnabled)
        {
            isPointerDown = true;
        }
    }

    public void OnPointerUp()
    {
        isPointerDown = false;
    }

    /// <summary>
    /// Every change of the list's position, by the player or by code, is stored.
    /// </summary>
    private void StorePosition(Vector2 position)
    {
        PlayerPrefs.SetFloat(horizontalKey, position.x);
        PlayerPrefs.SetFloat(verticalKey, position.y);
    }
}
