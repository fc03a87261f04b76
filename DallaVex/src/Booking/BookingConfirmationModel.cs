/*
 * Holds the values shown for one flight on a booking confirmation: PNR, dates, times, airport
 * codes, duration, class, stop airports, flight and airline codes, direction, trip type and an
 * icon rotation. Most are plain strings, and nothing here formats or validates them.
 */
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public class BookingConfirmationModel
    {
        public string BookingPNR { get; set; }
        public string DepartureDate { get; set; }
        public string ArrivalDate { get; set; }
        public string DepartureAirportCode { get; set; }
        public string ArrivalAirportCode { get; set; }
        public string DepartureTime { get; set; }
        public string ArrivalTime { get; set; }
        public string TotalDuration { get; set; }
        public string BookingClass { get; set; }
        public bool IsNextDay { get; set; }

        public string StopAirports { get; set; }

        /// <summary>
        /// Gets and sets whether the trip is outbound.
        /// </summary>
        public bool IsOutbound { get; set; }

        public string FlightNumber { get; set; }
        public string AirlineCode { get; set; }
        public TripType TripType { get; set; }
        public double IconRotation { get; set; }
    }
}
