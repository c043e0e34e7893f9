/*
 * Keeps shared UI colors, movie and gift sprites and an auto-scroll curve in a Unity asset; the
 * curve is a public field, the rest read-only properties.
 */
using UnityEngine;

public class CommonVisuals : ScriptableObject
{
    [SerializeField] private Color lockedBuildingIcon;
    [SerializeField] private Color textColor;

    [SerializeField] private Sprite movieIcon;
    [SerializeField] private Sprite giftIcon;

    public AnimationCurve autoScrollCurve;

    public Color LockedBuildingIcon
    {
        get { return lockedBuildingIcon; }
    }

    public Color TextColor
    {
        get { return textColor; }
    }

    public Sprite MovieIcon
    {
        get { return movieIcon; }
    }

    public Sprite GiftIcon
    {
        get { return giftIcon; }
    }
}
