using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// Numeric values are fixed and may be matched against server data, so do not renumber; 0
    /// stands for an error or unknown status.
    /// </summary>
    public enum BookingStatusCode
    {
        Error = 0,
        ACTIVE = (1),
        CONFIRMED = (2),
        STANDBY = (3),
        OTHER = (4),
        FLOWN = (5),
        CANCELLED = (6),
        ONHOLD = (7),
        SCHEDULE_CHANGE = (8),
        SOLD_SOLD = (9),
        NEED_NEED = (10),
        NON_REVENUE = (11),
        // Other spellings the payment code uses (same values).
        Confirmed = CONFIRMED, UpcomingConfirmed = CONFIRMED,
        // The status my trips gives a stored reservation that has none.
        They = (12)
    }
}
