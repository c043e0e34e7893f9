/// <summary>
/// Banner placement values, numbered from 1 for top to 2 for bottom.
/// </summary>
public enum IronSourceBannerPosition
{
    TOP = 1,
    BOTTOM = 2,
}
