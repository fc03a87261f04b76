/*
 * Booking status codes with implicit values from 0; Error comes first, so a default or unset
 * status reads as Error.
 */
namespace DallaVex.Shared
{
    public enum BookingStatusCode
    {
        Error,
        ACTIVE,
        CONFIRMED,
        STANDBY,
        OTHER,
        FLOWN,
        CANCELLED,
        ONHOLD,
        SCHEDULE_CHANGE,
        SOLD_SOLD,
        NEED_NEED,
        NON_REVENUE,
        NONE,
        TicketOkUnflownUnchanged
    }
}
