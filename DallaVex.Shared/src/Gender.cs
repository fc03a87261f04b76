namespace DallaVex.Shared
{
    /// <summary>
    /// Other is zero, so an unset value reads as Other.
    /// </summary>
    public enum Gender
    {
        Other = 0,
        Male = 1,
        Female = 2,
        // Unset (the default), which the booking pages check for.
        None = Other, none = Other, NONE = Other,
        // The upper-case names check-in compares with (same values).
        MALE = Male,
        FEMALE = Female
    }
}
