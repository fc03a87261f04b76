namespace DallaVex.Shared
{
    /// <summary>
    /// Explicit values start at 1, so a default zero means no platform.
    /// </summary>
    public enum AppPlatform
    {
        Android = 1,
        IOS = 2,
        // Other spellings the code uses (same values).
        ANDROID = Android,
        Ios = IOS,
        iOS = IOS,
    }
}
