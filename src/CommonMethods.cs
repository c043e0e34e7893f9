using System;
using System.IO;
using UnityEngine;

public static class CommonMethods
{
    private const string USER_ID_KEY = "USER_ID";
    private const string DEVICE_ID_KEY = "DEVICE_ID";

    public static string CombinePaths(params string[] paths)
    {
        return Path.Combine(paths);
    }

    /// <summary>
    /// 4 gives "4.99".
    /// </summary>
    public static string GetPriceAsStringWith99(int price)
    {
        return price + ".99";
    }

    public static Vector2 GetRenderTextureSize(RectTransform rectTransform)
    {
        return GetRenderTextureSize(rectTransform.rect.width, rectTransform.rect.height);
    }

    /// <summary>
    /// Whole pixels, rounded up and at least one, since a render texture cannot be empty.
    /// </summary>
    public static Vector2 GetRenderTextureSize(float width, float height)
    {
        return new Vector2(Math.Max(1f, (float)Math.Ceiling(width)), Math.Max(1f, (float)Math.Ceiling(height)));
    }

    public static string GetUserID()
    {
        return GetInstallID(USER_ID_KEY);
    }

    public static string GetDeviceID()
    {
        return GetInstallID(DEVICE_ID_KEY);
    }

    /// <summary>
    /// Created on first use and kept in PlayerPrefs, so it stays the same for the install.
    /// </summary>
    private static string GetInstallID(string key)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.SetString(key, Guid.NewGuid().ToString());
            PlayerPrefs.Save();
        }

        return PlayerPrefs.GetString(key);
    }
}
