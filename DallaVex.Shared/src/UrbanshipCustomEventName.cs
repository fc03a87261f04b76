namespace DallaVex.Shared
{
    /// <summary>
    /// Members take default ordinal values, so adding one anywhere but the end renumbers the rest.
    /// </summary>
    public enum UrbanshipCustomEventName
    {
        BookingStarted,
        BookingComplated,
        FlightSearchStarted,
        FlightSearchComplated,
        // Event names the booking page sends.
        BookFlight,
        BookingFlow,
        Search

    }
}
