/*
 * Holds plain data for a flight's itinerary document and the passengers on it, with no behaviour
 * of its own. Each PassengerItineraryDoc carries the route and flight fields plus a list of
 * PaxDetail entries.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class PassengerItineraryDoc
    {
        public string @ref { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string FlightNumber { get; set; }
        public List<PaxDetail> paxDetails { get; set; }
    }

    public class PaxDetail
    {
        public PaxDetail()
        {
            // Starts each passenger with an empty list, so callers can add details without first
            // checking for null.
            additionalDetails = new List<AdditionalDetail>();
        }

        public int Id { get; set; }
        public int passengerIndex { get; set; }
        public string PassengerRef { get; set; }
        public string prefix { get; set; }
        public string FirstName { get; set; }
        public List<AdditionalDetail> additionalDetails { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string FullName { get; set; }
        /// <summary>
        /// New passengers count as seat-eligible until the flag is cleared.
        /// </summary>
        public bool IsSeatApplicable { get; set; } = true;
        public SeatInitInitializeSeats seat { get; set; }
        public string eticketNumber { get; set; }
        public string DocumentType { get; set; }

    }
}
