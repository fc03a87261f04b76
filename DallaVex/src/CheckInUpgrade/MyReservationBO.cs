/*
 * Holds one reservation's display data as plain properties with no logic. Its dates are strings,
 * so their format is whatever the filling code chose.
 */
namespace DallaVex.CheckInUpgrade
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

        public long BookingId { get; set; }

        /// <summary>
        /// Set independently of the other fields; nothing here derives it from DepartureDate or
        /// ReturnDate.
        /// </summary>
        public bool IsPastReservation { get; set; }

        /// <summary>
        /// This is the only member typed with a Shared enum rather than a primitive or string.
        /// </summary>
        public Shared.BookingStatusCode bookingStatusCode { get; set; }

        public string ReservationRefreshInfo { get; set; }

        public double IconRotation { get; set; }


    }
}
