/*
 * Plain data holders for analytics events, one class per event: flight search, add to cart,
 * payment method, rewards number, the two check-in variants, purchase, class upgrade and
 * ancillary. None of them has logic, defaults or validation, so each property is null or zero
 * until set.
 */
using System;
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class SearchFlightAnalticsModel
    {
        public string SearchTerm { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string PromoCode { get; set; }
        public int PassngerNumber { get; set; }
        public string TripType { get; set; }
    }
    public class AddToCartAnalticsModel
    {
        public string Destination { get; set; }
        public string Origin { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string PassngerClass { get; set; }
        public string ClassBrand { get; set; }
        public string TravelType { get; set; }
        public string FlightNuber { get; set; }
        /// <summary>
        /// Nullable, so null can mean that no price was captured, which is not the same as a price
        /// of zero.
        /// </summary>
        public double? Price { get; set; }
        public string Currency { get; set; }
    }
    public class PaymentMethodsAnalticsModel
    {
        public string Paymentcode { get; set; }
        public string PaymentName { get; set; }
    }
    public class RewardsNumberAnalticsModel
    {
        public string FlyerNumber { get; set; }
        public string FlyerProgram { get; set; }
    }
    public class CheckInAnyFlightAnalticsModel
    {
        public string PNR { get; set; }
        /// <summary>
        /// Stored as a long, so a ticket number with leading zeros loses them and a non-numeric one
        /// cannot be held here.
        /// </summary>
        public long TicketNumber { get; set; }
    }
    public class CheckInFlightByFlyerNumberAnalticsModel
    {
        public string FlyerNumber { get; set; }
        public string FlyerProgram { get; set; }
    }
    public class EcommercePurchaseAnalticsModel
    {
        public string Currency { get; set; }
        /// <summary>
        /// The purchase event holds lists of strings for places, dates and flight numbers, so
        /// several values fit in one event. The search and cart events use single DateTime values
        /// instead.
        /// </summary>
        public List<string> Destination { get; set; }
        public List<string> Origin { get; set; }
        public List<string> EndDate { get; set; }
        public List<string> StartDate { get; set; }
        public string NumberOfPassengers { get; set; }
        public string TravelClass { get; set; }
        /// <summary>
        /// Nullable like Price above; null means no value was set.
        /// </summary>
        public double? Value { get; set; }
        public string TransactionId { get; set; }
        public string TripType { get; set; }
        public List<string> FlightNumber { get; set; }      
    }
    public class UpGradeClassAnalytics
    {
        public string ClassName { get; set; }
        /// <summary>
        /// Kept as text, so no number parsing or currency formatting happens in this class.
        /// </summary>
        public string PriceOfClass { get; set; }
    }
    public class AncillaryAnalytics
    {
        public string AncillaryCode { get; set; }
        public string PassengerName { get; set; }
        /// <summary>
        /// Amount is also text; whoever fills it decides its format.
        /// </summary>
        public string Amount { get; set; }
    }
}
