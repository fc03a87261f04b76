namespace DallaVex.Shared.Models
{
    /// <summary>
    /// Inherit and Locale leave the direction unresolved, unlike the fixed Ltr and Rtl.
    /// </summary>
    public enum LayoutDirection
    {
        Ltr,
        Rtl,
        Inherit,
        Locale,
        // The names the Android date picker request uses (same values).
        RightToLeft = Rtl,
        LeftToRight = Ltr
    }
}
