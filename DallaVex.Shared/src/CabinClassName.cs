namespace DallaVex.Shared
{
    /// <summary>
    /// Both is a filter value covering Economy and Business together.
    /// </summary>
    public enum CabinClassName
    {
        Economy,
        Business,
        Both,
        // The spelling the booking deep link uses (same value).
        Bussines = Business,
        // The one-letter codes the deep links carry.
        E,
        B,
        F
    }
}
