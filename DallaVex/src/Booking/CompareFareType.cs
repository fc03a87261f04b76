/*
 * Fare comparison legs; OUTBOUND is set to 1, so INBOUND becomes 2.
 */
namespace DallaVex.Booking
{
    public enum CompareFareType
    {
        OUTBOUND = 1,
        INBOUND
    }
}
