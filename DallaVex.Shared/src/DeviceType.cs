namespace DallaVex.Shared
{
    /// <summary>
    /// Values are implicit from zero, unlike AppPlatform, which starts at 1.
    /// </summary>
    public enum DeviceType
    {
        iOS,
        Android,
        // Upper-case names some requests use for the same two values.
        IOS = iOS,
        ANDROID = Android
    }
}
