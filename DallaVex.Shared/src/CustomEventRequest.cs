namespace DallaVex.Shared
{
    /// <summary>
    /// A flight search or booking reported as a custom event and kept in the local cache by Id;
    /// dates and passenger counts travel as text.
    /// </summary>
    public class CustomEventRequest
    {
        public string Id { get; set; }
        public string BookingId { get; set; }
        public string DepartureAirportName { get; set; }
        public string DepartureAirportCode { get; set; }
        public string DepartureDate { get; set; }
        public string ArrivalAirportName { get; set; }
        public string ArrivalAirportCode { get; set; }
        public string ArrivalDate { get; set; }
        public string FlightNumber { get; set; }
        public int SelroriaEarned { get; set; }
        public int TotalSelroria { get; set; }
        public string SeatClass { get; set; }
        public string BookingClass { get; set; }
        public string AdultNumber { get; set; }
        public string ChildNumber { get; set; }
        public string InfantNumber { get; set; }
        public string TripType { get; set; }
    }
}
