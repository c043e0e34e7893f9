using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the 3D models shown in the building and research cards. Hiding one turns its camera off,
/// so nothing renders for a card off screen; the model itself stays, with its animator.
/// </summary>
public class ScreenElementsController : Singleton<ScreenElementsController>
{
    [SerializeField] private List<ScreenPlane> planes = new List<ScreenPlane>();
    [SerializeField] private List<ScreenUpgrade> upgrades = new List<ScreenUpgrade>();

    public ScreenPlane GetPlane(int index)
    {
        return planes[index];
    }

    public ScreenUpgrade GetUpgrade(int index)
    {
        return upgrades[index];
    }

    public void SetActivePlane(int index, bool active)
    {
        planes[index].Camera.enabled = active;
    }

    public void SetPlanesActive(bool active)
    {
        foreach (var plane in planes)
        {
            plane.Camera.enabled = active;
        }
    }

    public void SetUpgradesActive(bool active)
    {
        foreach (var upgrade in upgrades)
        {
            upgrade.Camera.enabled = active;
        }
    }
}
