using System.Collections.Generic;

namespace DallaVex.Booking
{
    /// <summary>
    /// A trip the manage-trip lookup could not load, with the error code the service gave for it.
    /// </summary>
    public class MyTripBookingStatus
    {
        public string PNR { get; set; }
        public string ErrorCode { get; set; }
    }

    /// <summary>
    /// One passenger's name and ticket number on the trip summary's ticket-numbers page.
    /// </summary>
    public class PassengerTicketNumberList
    {
        public string FullName { get; set; }
        public string TicketNumber { get; set; }
    }

    /// <summary>
    /// Phone and address parts of passenger requests and responses.
    /// All phone parts are strings so leading zeros are kept.
    /// </summary>
    public class Phone
    {
        public string type { get; set; }
        public string countryCode { get; set; }
        public string areaCode { get; set; }
        public string number { get; set; }
        public string extension { get; set; }
    }

    public class Address
    {
        public string street1 { get; set; }
        public string street2 { get; set; }
        public string postcode { get; set; }
        public string state { get; set; }
        public string city { get; set; }
        public string country { get; set; }
    }
}
