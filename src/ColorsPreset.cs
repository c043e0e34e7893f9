using UnityEngine;

/// <summary>
/// Three colours set together on a material's R, G and B channels.
/// </summary>
[System.Serializable]
public class ColorsPreset
{
    [SerializeField] private Color red;
    [SerializeField] private Color green;
    [SerializeField] private Color blue;

    public Color r
    {
        get { return red; }
    }

    public Color g
    {
        get { return green; }
    }

    public Color b
    {
        get { return blue; }
    }
}
