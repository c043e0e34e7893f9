using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A coin (or diamond) icon on a button, coloured while the button is active and grey otherwise.
/// </summary>
public class UICoinRefreshableItem : UIRefreshableItem
{
    [SerializeField] private Image image;
    [SerializeField] private GlobalMaterialType coloredMaterial = GlobalMaterialType.CoinActive;
    [SerializeField] private GlobalMaterialType notColoredMaterial = GlobalMaterialType.CoinInactive;

    private bool isColored = true;

    public override void InitialSetup()
    {
        RefreshMaterial();
    }

    public override void RefreshTheme(UITheme theme)
    {
    }

    public void SetIsColored(bool colored)
    {
        isColored = colored;
        RefreshMaterial();
    }

    private void RefreshMaterial()
    {
        image.material = MaterialsFactory.Instance.GetGlobalMaterial(isColored ? coloredMaterial : notColoredMaterial);
    }
}
