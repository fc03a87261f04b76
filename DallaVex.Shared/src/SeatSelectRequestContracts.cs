/*
 * Plain property classes for a partner airline seat selection request. Flight segments, passengers
 * and seat reservations travel as separate lists, and every value, including price amounts, is a
 * string.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class Passenger1
    {
        public string passengerKey { get; set; }
        public string surname { get; set; }
        public string givenName { get; set; }
    }

    public class Price
    {
        public string amount { get; set; }
        public string currency { get; set; }
    }

    /// <summary>
    /// segmentKey and passengerKey are plain strings, and nothing here ties them to
    /// FlightSegment.segmentKey or Passenger1.passengerKey, so any matching is left to the code
    /// that fills the request.
    /// </summary>
    public class SeatReservation
    {
        public string segmentKey { get; set; }
        public string passengerKey { get; set; }
        public string currentSeat { get; set; }
        public string newSeat { get; set; }
        public string requesterAncillarySalesReference { get; set; }
        public Price price { get; set; }
    }

    public class PartnerAirlineSeatSelectRequest
    {
        public string callingAirline { get; set; }
        public string transactionID { get; set; }
        public List<FlightSegment> flightSegments { get; set; }
        public List<Passenger1> passengers { get; set; }
        public List<SeatReservation> seatReservations { get; set; }
        public string pointOfSale { get; set; }
    }
}
