// Check-in extra services: request and reply of CK Ancillary/Offer and Ancillary/Book (written from their callers).
using System.Collections.Generic;
using DallaVex.CheckInUpgrade;
using DallaVex.Shared;

namespace DallaVex.CheckIn
{
    /// <summary>
    /// One extra service asked for one passenger on the given segments.
    /// </summary>
    public class AncillaryOffer
    {
        public string Id { get; set; }
        public string AncillaryId { get; set; }
        public string PassengerId { get; set; }
        public List<string> SegmentIds { get; set; }
        public int Quantity { get; set; }
    }

    public class AncillaryOfferRequest
    {
        public AncillaryOfferRequest()
        {
            SegmentIds = new List<string>();
            Passengers = new List<DallaVex.CheckInUpgrade.Passenger>();
        }

        public bool ReturnSession { get; set; }
        public List<string> SegmentIds { get; set; }
        public List<DallaVex.CheckInUpgrade.Passenger> Passengers { get; set; }
        public CookieSabreDataRequest CheckInSabreDataRequest { get; set; }
    }

    public class AncillaryOfferResponse : OperationResult
    {
        public AncillaryOfferResponse()
        {
            ancillaries = new List<DallaVex.CheckInUpgrade.Ancillary>();
            ancillaryGroups = new List<AncillaryGroup>();
            pricedAncillaries = new List<PricedAncillary>();
            ancillaryOffers = new List<AncillaryOfferItem>();
        }

        public List<DallaVex.CheckInUpgrade.Ancillary> ancillaries { get; set; }
        public List<AncillaryGroup> ancillaryGroups { get; set; }
        public List<PricedAncillary> pricedAncillaries { get; set; }
        public List<AncillaryOfferItem> ancillaryOffers { get; set; }
        public CookieSabreDataRequest checkInSabreDataRequest { get; set; }
    }

    /// <summary>
    /// A group of extra services offered at check-in, listing the sub-codes of its ancillaries;
    /// group 1 is the seat map.
    /// </summary>
    public class AncillaryGroup
    {
        public AncillaryGroup()
        {
            value = new List<string>();
        }

        public int id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Logo { get; set; }
        public List<string> value { get; set; }
        /// <summary>
        /// Set by the app for groups it adds itself, never by the server.
        /// </summary>
        public bool isAddedFromFrontEnd { get; set; }
    }

    /// <summary>
    /// The offer of one ancillary: for each travel portion, the price for each passenger.
    /// </summary>
    public class AncillaryOfferItem
    {
        public AncillaryOfferItem()
        {
            passengerTravelPortionToAncillaryMap = new List<PassengerTravelPortionToAncillary>();
        }

        public string ancillaryRef { get; set; }
        public List<PassengerTravelPortionToAncillary> passengerTravelPortionToAncillaryMap { get; set; }
    }

    public class PassengerTravelPortionToAncillary
    {
        public PassengerTravelPortionToAncillary()
        {
            passengerAncillaryPricing = new List<PassengerAncillaryPricing>();
        }

        public TravelPortion travelPortion { get; set; }
        public List<PassengerAncillaryPricing> passengerAncillaryPricing { get; set; }
    }

    public class PassengerAncillaryPricing
    {
        public string PassengerRef { get; set; }
        public string PricedAncillaryRef { get; set; }
    }

    public class AncillaryBookRequest
    {
        public AncillaryBookRequest()
        {
            AncillaryOffers = new List<AncillaryOffer>();
        }

        public bool ReturnSession { get; set; }
        public List<AncillaryOffer> AncillaryOffers { get; set; }
        public CookieSabreDataRequest CheckInSabreDataRequest { get; set; }
    }

    public class AncillaryBookResponse : OperationResult
    {
        public AncillaryBookResponse()
        {
            Results = new List<AncillaryBookResult>();
        }

        public List<AncillaryBookResult> Results { get; set; }
        public CookieSabreDataRequest checkInSabreDataRequest { get; set; }
    }

    /// <summary>
    /// Outcome of one booking: its status and the ids of the extras added, which payment later
    /// settles.
    /// </summary>
    public class AncillaryBookResult
    {
        public AncillaryBookResult()
        {
            Status = new DallaVex.CheckInUpgrade.Status();
            AirExtraIds = new List<string>();
        }

        public DallaVex.CheckInUpgrade.Status Status { get; set; }
        public List<string> AirExtraIds { get; set; }
    }
}
