namespace DallaVex.Shared
{
    /// <summary>
    /// Other is zero, so an unset value reads as Other.
    /// </summary>
    public enum Gender
    {
        Other = 0,
        Male = 1,
        Female = 2
    }
}
