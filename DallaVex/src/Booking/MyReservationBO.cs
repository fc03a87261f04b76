/*
 * Flat display model for one reservation in a trips list: names, route, airports, PNR, dates kept
 * as strings, ticketing and booking status, and an icon rotation value.
 */
using DallaVex.CheckIn;

namespace DallaVex.Booking
{
    public class MyReservationBO
    {
        public string FAArrow { get; set; }

        public string FullName { get; set; }

        public string LastName { get; set; }

        public string Origin { get; set; }

        public string Destination { get; set; }

        public string DepartureAirport { get; set; }

        public string ArrivalAiport { get; set; }

        public string PNR { get; set; }

        public string DepartureDate { get; set; }

        public string ReturnDate { get; set; }

        public string LastRefreshedDate { get; set; }

        /// <summary>
        /// Same long type as MyReservationTax.BookingId, which carries an index for per-booking
        /// lookups.
        /// </summary>
        public long BookingId { get; set; }

        public bool IsPastReservation { get; set; }

        public string ReservationTicketingStatus { get; set; }

        public BookingStatusCode BookingStatusCode { get; set; }

        public double IconRotation { get; set; }
    }
}
