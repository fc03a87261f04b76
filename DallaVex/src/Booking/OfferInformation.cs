/*
 * Flags whether an offer is discounted or negotiated, plus the negotiated type.
 */
namespace DallaVex.Booking
{
    public class OfferInformation
    {
        public bool discounted { get; set; }
        public bool negotiated { get; set; }
        public string negotiatedType { get; set; }
    }
}
