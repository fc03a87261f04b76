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
        // The one-letter codes the deep links carry.
        E,
        B,
        F
    }
}
