using UnityEngine;

/// <summary>
/// Keeps the height of this RectTransform at a fixed ratio of its width, e.g. a ratio of 0.5 makes a
/// 400 wide card 200 high.
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class RatioRectSize : MonoBehaviour
{
    [SerializeField] private float heightToWidthRatio = 1f;

    public void ForceRefresh()
    {
        var rectTransform = GetComponent<RectTransform>();
        rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, rectTransform.rect.width * heightToWidthRatio);
    }
}
