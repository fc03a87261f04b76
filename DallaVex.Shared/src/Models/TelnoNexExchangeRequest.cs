/*
 * A ticket exchange request with the PNR, ticket, original and new outbound and return sectors and
 * dates, contact details, payment option, class and status, all held as strings. ExchangeResponse
 * adds a reference code to OperationResult.
 */
namespace DallaVex.Shared.Models
{
    public class TelnoNexExchangeRequest
        {
        public string PNR { get; set; }
        public string TicketNumber { get; set; }
        public string FlightSector { get; set; }
        public string ReturnFlightSector { get; set; }
        /// <summary>
        /// Dates and times are plain strings, so their format is set by whoever fills them in, not
        /// by this type.
        /// </summary>
        public string OriginalTravelDate { get; set; }
        public string TravelDate { get; set; }
        public string ReturnTravelDate { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNumber { get; set; }
        public string FlightNumber { get; set; }
        public string PaymentOption { get; set; }
        public string ClassOfTravel { get; set; }
        public string FlightTime { get; set; }
        /// <summary>
        /// ExchangeResponse uses the same RequestReferenceCode name to carry the code back.
        /// </summary>
        public string RequestReferenceCode { get; set; }
        public string RequestDate { get; set; }
        public string Status { get; set; }
        public string Description { get; set; }
        public string ExchangeTripType { get; set; }
        public string SourceChannnel { get; set; }
        }

    public class ExchangeResponse : OperationResult
    {
        public string RequestReferenceCode { get; set; }
    }
}
