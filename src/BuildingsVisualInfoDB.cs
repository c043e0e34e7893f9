/*
 * Holds, in a Unity asset, each building's icon, display name and story text under its building
 * ID; the values come from serialized fields set on the asset and are exposed read-only.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuildingsVisualInfoDB : ScriptableObject
{
    [SerializeField] private List<BuildingVisualInfo> infos;

    public List<BuildingVisualInfo> Infos
    {
        get { return infos; }
    }
}

[System.Serializable]
public class BuildingVisualInfo
{
    [SerializeField] private int buildingID;

    [SerializeField] private Sprite icon;
    [SerializeField] private string name;
    [SerializeField] private string storyNote;

    public int BuildingID
    {
        get { return buildingID; }
    }

    public Sprite Icon
    {
        get { return icon; }
    }

    public string Name
    {
        get { return name; }
    }

    public string StoryNote
    {
        get { return storyNote; }
    }
}
