using UnityEngine;

public static class UnityExtensions
{
    public static Color ChangeA(this Color color, float a)
    {
        color.a = a;
        return color;
    }

    public static Vector3 ChangeX(this Vector3 v, float x)
    {
        v.x = x;
        return v;
    }

    public static Vector3 ChangeY(this Vector3 v, float y)
    {
        v.y = y;
        return v;
    }

    /// <summary>
    /// Returns true only when the object was inactive and has now been activated.
    /// </summary>
    public static bool SetActiveIfInactive(this GameObject go)
    {
        if (go.activeSelf)
        {
            return false;
        }

        go.SetActive(true);
        return true;
    }

    /// <summary>
    /// Returns true only when the object was active and has now been deactivated.
    /// </summary>
    public static bool SetInactiveIfActive(this GameObject go)
    {
        if (!go.activeSelf)
        {
            return false;
        }

        go.SetActive(false);
        return true;
    }

    /// <summary>
    /// Fills the three colour slots of an ObjectWith3Colors material.
    /// </summary>
    public static void SetColors(this Material material, ColorsPreset colors)
    {
        material.SetColor("_R", colors.r);
        material.SetColor("_G", colors.g);
        material.SetColor("_B", colors.b);
    }
}
