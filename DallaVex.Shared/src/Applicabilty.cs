namespace DallaVex.Shared
{
    /// <summary>
    /// Both (3) equals Origin | Destination (1 | 2) as a bit pattern.
    /// </summary>
    public enum Applicabilty
    {
        Origin = 1,
        Destination = 2,
        Both = 3,
        // The name the booking page's restriction check uses (same value).
        OriginAndDestination = Both
    }
}
