/*
 * Carries the saved-trips exchange: the request sends only cookie data, and the response returns
 * trips plus the cookie data again. Each trip holds itinerary parts, and each part holds its
 * segments, cancelled segments, connections and advisories, with flight and segment status from
 * shared types.
 */
using DallaVex.Shared;
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class MyTripsWebProfileRequest
    {
		public CookieSabreDataRequest cookieSabreDataRequest { get; set; }
	}

    public class MyTripsWebProfileResponse : OperationResult
    {
        public List<Trips> trips { get; set; }
        public CookieSabreDataRequest cookieSabreDataRequest { get; set; }

        /// <summary>
        /// Starting with an empty list lets callers loop over trips without a null check when the
        /// JSON omits the key.
        /// </summary>
        public MyTripsWebProfileResponse()
        {
            trips = new List<Trips>();
        }
    }

    public class Trips
    {
        /// <summary>
        /// These two are PascalCase beside camelCase fields; no attributes rename them, and
        /// Newtonsoft's reading matches keys regardless of case.
        /// </summary>
        public bool IsPastReservation { get; set; }
        public bool IsTicketed { get; set; }
        public string pnr { get; set; }
        public string state { get; set; }
        public string origin { get; set; }
        public string destination { get; set; }
        public string departureDate { get; set; }
        public List<ItineraryParts> itineraryParts { get; set; }

        /// <summary>
        /// Same default for itinerary parts. ItineraryParts itself sets none, so its lists stay
        /// null when their keys are absent.
        /// </summary>
        public Trips()
        {
            itineraryParts = new List<ItineraryParts>();
        }
    }

    public class ItineraryParts
    {
        public List<Segments> segments { get; set; }
        public string stops { get; set; }
        public string totalDuration { get; set; }
        public List<ConnectionInformation> connectionInformations { get; set; }
        public string bookingClass { get; set; }
        public string brandId { get; set; }
        /// <summary>
        /// Reuses Segments, so a cancelled segment has the same fields as an active one.
        /// </summary>
        public List<Segments> cancelledSegments { get; set; }
        public List<Advisorie> advisories { get; set; }
    }

    public class Segments
    {
        public SegmentOfferInformation segmentOfferInformation { get; set; }
        public string duration { get; set; }
        public string cabinClass { get; set; }
        public string equipment { get; set; }
        public string aircraftLeaseText { get; set; }
        public Flight flight { get; set; }
        public string origin { get; set; }
        public string destination { get; set; }
        public string departure { get; set; }
        public string arrival { get; set; }
        public SegmentStatusCode segmentStatusCode { get; set; }
        public string bookingClass { get; set; }
        public string layoverDuration { get; set; }
        public string previouslySelectedBookingClass { get; set; }
        public string fareBasis { get; set; }
        public string subjectToGovernmentApproval { get; set; }
    }

    public class Advisorie
    {
        public string level { get; set; }
        public string code { get; set; }
        public string imageHint { get; set; }
        public string image { get; set; }
    }

    public class flightAncillaries
    {
        public List<FlightAncillary> flightAncillary { get; set; }
    }
}
