/*
 * Per-segment flight miles and whether the fare is an award fare.
 */
namespace DallaVex.Booking
{
    public class SegmentOfferInformation
    {
        public int flightsMiles { get; set; }
        public bool awardFare { get; set; }
    }
}
