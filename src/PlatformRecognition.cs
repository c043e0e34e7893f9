/*
 * Reads Application.platform to tell apart the Unity editor on any of its three desktop systems,
 * an Android device and an iOS player.
 */
using UnityEngine;

public static class PlatformRecognition
{
    public static bool IsEditor => Application.platform == RuntimePlatform.WindowsEditor
                                   || Application.platform == RuntimePlatform.OSXEditor
                                   || Application.platform == RuntimePlatform.LinuxEditor;

    public static bool IsAndroidDevice => Application.platform == RuntimePlatform.Android;

    public static bool IsAppleDevice => Application.platform == RuntimePlatform.IPhonePlayer;
}
