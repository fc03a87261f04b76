/*
 * Document choice options numbered implicitly 0 to 3, with Others as the last value.
 */
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public enum DocumentSelection
    {
        HoldDocument,
        HoldNoneOfTheDosuments,
        InternationalFlightByRaldaVel,
        Others
    }
}
