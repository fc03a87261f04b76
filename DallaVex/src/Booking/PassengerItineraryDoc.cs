/*
 * Plain data classes for one flight segment of a booking and its passengers, each passenger
 * holding names, seat, e-ticket number, document type and extra details.
 */
using DallaVex.Shared;
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class PassengerItineraryDoc
    {
        public string? @ref { get; set; }
        public string? Origin { get; set; }
        public string? Destination { get; set; }
        public string FlightNumber { get; set; }
        public string? PNR { get; set; }
        public List<PaxDetail?> paxDetails { get; set; }
        public double IconRotation { get; set; }
    }

    public class PaxDetail
    {
        public int Id { get; set; }
        public int passengerIndex { get; set; }
        public string? PassengerRef { get; set; }
        public string? prefix { get; set; }
        public string? FirstName { get; set; }
        public string? MiddleName { get; set; }
        public string? LastName { get; set; }
        public string? FullName { get; set; }
        public List<AdditionalDetail>? additionalDetails { get; set; }
        public SeatInitInitializeSeats? seat { get; set; }
        public string? eticketNumber { get; set; }
        public bool IsSeatApplicable { get; set; }
        public string? DocumentType { get; set; }
        /// <summary>
        /// Starts additionalDetails as an empty list, so a newly built passenger has a non-null
        /// collection. The itinerary's paxDetails gets no such default and stays null until set.
        /// </summary>
        public PaxDetail()
        {
            additionalDetails = new List<AdditionalDetail>();
        }
    }
}
