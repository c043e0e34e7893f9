using UnityEngine;

/// <summary>
/// A research preview model with the camera that renders it into the research cards.
/// </summary>
public class ScreenUpgrade : MonoBehaviour
{
    [SerializeField] private Camera upgradeCamera;

    public Camera Camera => upgradeCamera;
}
