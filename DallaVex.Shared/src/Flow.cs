namespace DallaVex.Shared
{
    /// <summary>
    /// Booking flow the user is in; values are implicit from zero.
    /// </summary>
    public enum Flow
    {
        // Each flow is followed by the other spellings the code uses for it (same value).
        BTOC,
        Booking = BTOC, BOOK = BTOC, NORMAL = BTOC,
        MYB,
        AEMR = MYB,
        EXC,
        Exchange = EXC, EXCHANGE = EXC, ADVANCE_EXCHANGE = EXC, ExchangeFlight = EXC,
        // Seat change of a booking in manage trip.
        Change_seat = MYB
    }
}
