/*
 * Pairs one TravelPart with its list of PassengerOffer entries.
 */
using System.Collections.Generic;
using DallaVex.Booking;

namespace DallaVex.Booking.Models.Ancillary
{
    public class TravelPartOffer
    {
        public TravelPart travelPart { get; set; }
        public List<PassengerOffer> passengerOffers { get; set; }
    }
}
