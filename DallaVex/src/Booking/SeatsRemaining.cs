/*
 * Remaining seat count for an offer, plus a low-availability flag.
 */
namespace DallaVex.Booking
{
    public class SeatsRemaining
    {
        public int count { get; set; }
        public bool lowAvailability { get; set; }
    }
}
