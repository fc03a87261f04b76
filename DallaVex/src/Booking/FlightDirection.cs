/*
 * Flight direction values; Outbound is 0 and is therefore the default.
 */
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public enum FlightDirection
    {
        Outbound,
        Return,
        Other
    }
}
