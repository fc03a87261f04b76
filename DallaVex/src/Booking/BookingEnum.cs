namespace DallaVex.Booking
{
    /// <summary>
    /// Trip types as the trip-type command's parameter names them.
    /// </summary>
    public enum BookingEnum
    {
        OneWay,
        RoundTrip
    }
}
