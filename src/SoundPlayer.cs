using System;

/// <summary>
/// The settings switches raise OnSFXChanged after they store DeviceData.SFX or DeviceData.Music.
/// It starts as an empty delegate, so Invoke needs no null check.
/// </summary>
public static class SoundPlayer
{
    public static Action OnSFXChanged = () => { };
}
