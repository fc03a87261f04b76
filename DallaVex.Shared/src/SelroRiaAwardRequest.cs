/*
 * Describes one award request for a flyer number. Trip, passenger and booking class are enums, and
 * the request holds one passenger's contact details plus a list of flight legs whose airport
 * codes, flight numbers and dates are plain strings. The passenger detail also carries a
 * Relationship, a PassportCopy string and an IsPDF flag.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class SelroRiaAwardRequest
    {
        public string FFPNumber { get; set; }
        public bool IsAwardRequestForSelf { get; set; }
        public bool IsAwardTicket { get; set; }
        public TripType TripType { get; set; }
        public PassengerType PassengerType { get; set; }
        public BookingClass BookingClass { get; set; }
        public string AirportOfficeName { get; set; }
        public List<AwardRequestFlightDetial> FlightDetial { get; set; }
        public AwardRequestPassengerDetial PassengerDetial { get; set; }
    }

		public class AwardRequestFlightDetial
		{
			public string DepartureAirportCode { get; set; }
			public string ArrivalAirportCode { get; set; }
			public string FlightNo { get; set; }
			public string DepartureDate { get; set; }
			public string ArrivalDate { get; set; }
		}

		public class AwardRequestPassengerDetial
		{
			public string Title { get; set; }
			public string PhoneCode { get; set; }
			public string PhoneNumber { get; set; }
			public bool IsPDF { get; set; }
			public string Email { get; set; }
			public string Relationship { get; set; }
			public string PassportCopy { get; set; }
		}
	}
