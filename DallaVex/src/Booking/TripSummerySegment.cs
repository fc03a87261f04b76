using Newtonsoft.Json;

namespace DallaVex.Booking
{
    /// <summary>
    /// Plain settable data holder for one flight leg in a trip summary; it does no validation, so
    /// every value, including dates, times and durations, is kept exactly as text supplied by the
    /// caller.
    /// </summary>
    public class TripSummerySegment
    {

        public string DepartureDate { get; set; }
        public string FlightNumber { get; set; }
        public string DepartureAriport { get; set; }
        public string DepartureAriportName { get; set; }
        public string DepartureTime { get; set; }
        public string ArrivalAriport { get; set; }
        public string ArrivalAriportName { get; set; }
        public string ArrivalTime { get; set; }
        public string Stop { get; set; }
        public string StopAirport { get; set; }
        public bool IsOutbound { get; set; }
        public string BookingClass { get; set; }
        /// <summary>
        /// Stored separately from Stop and StopAirport, and never derived from them here, so
        /// callers must keep the count and the stop text consistent themselves.
        /// </summary>
        public int StopQuantitiy { get; set; }
        public string PNR { get; set; }
        public string RPHCount { get; set; }
        public FlightDirection FlightDirection { get; set; }
        public string ReservationTicketingStatus { get; set; }
        public bool IsFirstRow { get; set; }
        public string TotalDuration { get; set; }
        public double IconRotation { get; set; }
        /// <summary>
        /// The booking's own segment this row was built from (pay later hands these on); null when the row comes from a saved reservation.
        /// </summary>
        public Segment OriginalItineraryObject { get; set; }

    }
}
