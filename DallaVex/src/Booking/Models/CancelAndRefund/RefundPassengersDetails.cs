/*
 * Models used to show and submit refund contacts: each passenger has a full name and a list of
 * flight segments, and the contact request carries the PNR and details.
 */
using DallaVex.Shared;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DallaVex.Booking.Models.CancelAndRefund
{
    public class RefundPassengersDetails
    {
        public string FullName { get; set; }

        public List<FlightSegmentDetails> flightSegments { get; set; }
    }

    public class FlightSegmentDetails
    {
        /// <summary>
        /// An internal field, not a public property, so Newtonsoft.Json leaves it out by default
        /// when serializing.
        /// </summary>
        internal string eTicket;

        public string Origin { get; set; }

        public string Destination { get; set; }

        public string DepartureAirport { get; set; }

        public string ArrivalAiport { get; set; }

        public string PNR { get; set; }

        /// <summary>
        /// Dates are kept as strings, so this type does no parsing or format checks.
        /// </summary>
        public string DepartureDate { get; set; }

        public string ReturnDate { get; set; }

        public string AirlineCode { get; set; }

        public string AirlineName { get; set; }
    }

    public class RefundPaxContactRequest
    {
        public string PNR { get; set; }

        public string FullName { get; set; }

        public string Title { get; set; }

        public string Email { get; set; }

        public string PhoneNumber { get; set; }

        public string CountryCode { get; set; }

        /// <summary>
        /// The refund total is a string, not a number, so callers must format it before setting it.
        /// </summary>
        public string totalRefund { get; set; }
    }

    public class RefundPaxContactResponse : OperationResult
    {

    }
}
