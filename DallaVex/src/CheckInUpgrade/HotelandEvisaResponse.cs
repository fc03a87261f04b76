/*
 * Result of a hotel and e-visa request: an OperationResult with the lookup it came from, found,
 * check-in and sent flags, and a PassengerDetailss entry for each passenger. Each entry can carry
 * hotel data, flight data, an e-visa number and voucher images.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;

namespace DallaVex.CheckInUpgrade
{
    public class HotelandEvisaResponse : OperationResult
    {
        public PNRlookupResponse lookUpRespones { get; set; }
        public bool IsHotelAndEvisaFound { get; set; }
        public bool IsFlightCheckIn { get; set; }
        public bool IsSent { get; set; }
        /// <summary>
        /// A public field rather than a property, initialized to an empty list; code that reflects
        /// over properties alone will not see it.
        /// </summary>
        public List<PassengerDetailss> passengerDetails = new List<PassengerDetailss>();
    }

    public class PassengerDetailss
    {
        public PersonNameForHotel PersonName { get; set; }
        public string PNR { get; set; }
        public bool IsHotelEligibile { get; set; }
        public bool IsevisaEligibile { get; set; }
        public BookedHotelInformation HotelInfo { get; set; }
        public Flightdetails FlightDetail { get; set; }
        public string EVisaNumber { get; set; }
        /// <summary>
        /// barcode and voucherImage are raw byte arrays and stay null until set.
        /// </summary>
        public byte[] barcode { get; set; } 
        public byte[] voucherImage { get; set; }
        public string WalletVoucherUri { get; set; }
    } 

    public class BookedHotelInformation
    {
        public int HotelId { get; set; }
        public string HotelName { get; set; }
        public string PrimaryAddress { get; set; }
        /// <summary>
        /// SecondaryAddress and EmailAddress are typed object, so any value can be stored and
        /// readers must cast before use.
        /// </summary>
        public object SecondaryAddress { get; set; }
        public string City { get; set; }
        public string Image { get; set; }
        public bool IsBlocked { get; set; }
        public string HotelClass { get; set; }
        /// <summary>
        /// Rate is a double that is read together with the Currency string. Numeric members such as
        /// Rank and BlockedRooms default to 0.
        /// </summary>
        public double Rate { get; set; }
        public string Currency { get; set; }
        public int Rank { get; set; }
        public int BlockedRooms { get; set; }
        public bool IsActive { get; set; }
        public int PurchaseOrder { get; set; }
        public string PhoneNumber { get; set; }
        public object EmailAddress { get; set; }
        public string busPickUpTime { get; set; }
        public string PeriodofStay { get; set; }
        public string services { get; set; }
    }

    public class Flightdetails
    {
        public string BoardingFlightDate { get; set; }
        public string BoardingFlightPoint { get; set; }
        public Airport BoardingFlightAirport { get; set; }
        public string BoardingFlightNumber { get; set; }
        /// <summary>
        /// The only DateTime in Flightdetails, defaulting to DateTime.MinValue; the other dates and
        /// times are strings.
        /// </summary>
        public DateTime FlightArrivalDateTime { get; set; }
        public string ConnectingFlightNumber { get; set; }
        public string ConnectingFlightDate { get; set; }
        public string NextDestinationPoint { get; set; }
        public Airport NextDestinationAirport { get; set; }
        public string DepartureTime { get; set; }
        public string Class { get; set; }
        /// <summary>
        /// All three flags default to false, so an unset detail counts as ineligible for both hotel
        /// and visa.
        /// </summary>
        public bool isEligible { get; set; }
        public bool isForHotel { get; set; }
        public bool isForVisa { get; set; }
        public string BuspickUpTime { get; set; }
        public string BoardingTime { get; set; }
    }
}
