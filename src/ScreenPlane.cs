using UnityEngine;

/// <summary>
/// A building model with the camera that renders it into a building card.
/// </summary>
public class ScreenPlane : MonoBehaviour
{
    [SerializeField] private Camera planeCamera;

    public Camera Camera => planeCamera;
}
