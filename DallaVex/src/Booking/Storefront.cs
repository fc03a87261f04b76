namespace DallaVex.Booking
{
    /// <summary>
    /// Storefront codes the ancillary requests carry (an int on the wire); Any is the 0 the
    /// requests send when no particular storefront is asked for; Sabre, the next value, is what
    /// the purchase confirmation sends.
    /// </summary>
    public static class Storefront
    {
        public const int Any = 0;
        public const int Sabre = 1;
    }
}
