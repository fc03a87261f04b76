namespace DallaVex.Booking
{
    /// <summary>
    /// Storefront codes the ancillary requests carry (an int on the wire); Any is the 0 the
    /// requests send when no particular storefront is asked for.
    /// </summary>
    public static class Storefront
    {
        public const int Any = 0;
    }
}
