/*
 * Response listing upgrade offers for a booking, alongside the record, messages, passengers and
 * itinerary in their seat types. Each offer names a code, booking class and cabin. For each travel
 * part it then gives a status, a selected flag, a total price and per-passenger prices split into
 * base and total.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class GetUpgradeOfferResponse : OperationResult
    {
        public PnrInitializeSeats pnr { get; set; }
        public List<Message> messages { get; set; }
        public List<Passenger> passengers { get; set; }
        public ItineraryInitializeSeats itinerary { get; set; }
        /// <summary>
        /// Offers nest three levels deep: the offer, then the travel part, then the passenger
        /// price.
        /// </summary>
        public List<UpgradeOffer> upgradeOffers { get; set; }
        public CookieSabreDataRequest cookieSabreDataRequest { get; set; }
        public DateTime timeStamp { get; set; }
        public DateTime date { get; set; }
    }

    public class UpgradeOfferPrice
    {
        public BasePrice basePrice { get; set; }
        public TotalPrice totalPrice { get; set; }
    }

    public class PassengerPrice
    {
        public Passenger2 passenger { get; set; }
        public UpgradeOfferPrice upgradeOfferPrice { get; set; }
    }

    public class TravelPartUpgradeOffer
    {
        public TravelPart travelPart { get; set; }
        /// <summary>
        /// Status is free text, with no fixed set of values in this type.
        /// </summary>
        public string status { get; set; }
        public bool selected { get; set; }
        public List<PassengerPrice> passengerPrices { get; set; }
        public TotalPrice totalPrice { get; set; }
    }

    public class UpgradeOffer
    {
        public string code { get; set; }
        public string bookingClass { get; set; }
        public string cabinClass { get; set; }
        public List<TravelPartUpgradeOffer> travelPartUpgradeOffers { get; set; }
    }
}
