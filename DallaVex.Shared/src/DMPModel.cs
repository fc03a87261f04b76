/*
 * Payload models for DMP events: flight search, promo code, selected flight, seat, upgrade,
 * ancillary, payment method, sign-in and language choice, plus a deep-link target. Places, dates
 * and flight numbers are lists of strings, so one event can carry several of them. Counts, prices
 * and miles are plain strings with no parsing or checks.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class SearchFlightDMPModel
    {
        /// <summary>
        /// Lists are null until assigned; nothing here creates them.
        /// </summary>
        public List<string> Origin { get; set; }
        public List<string> Destination { get; set; }
        public string TripType { get; set; }
        public List<string> DepartureDate { get; set; }
        public List<string> RetrunDate { get; set; }
        public string CabinClass { get; set; }
        /// <summary>
        /// Adult, child and infant counts are separate strings, so a total has to be worked out by
        /// the code that reads them.
        /// </summary>
        public string NumberOfAdult { get; set; }
        public string NumberOfChild { get; set; }
        public string NumberOfInfant { get; set; }
        public string PromoCode { get; set; }
    }

    public class PromoCodeAppliedDMPModel
    {
        public string PromoCode { get; set; }
    }

    public class SelectedFlightDetailDMPModel
    {
        public List<string> Origin { get; set; }
        public List<string> Destination { get; set; }
        public List<string> DepartureDate { get; set; }
        public List<string> ReturnDate { get; set; }
        public string SelectedFlightBrandName { get; set; }
        public List<string> FlightNumber { get; set; }
        /// <summary>
        /// A string here, while the add-to-cart analytics model uses double? for price. Any
        /// conversion between them is done outside these classes.
        /// </summary>
        public string Price { get; set; }
        public string Currency { get; set; }
        public string CabinClass { get; set; }
        public string TripType { get; set; }
    }

    public class ReseveSeatExtraDMPModel
    {
        public string SeatNumber { get; set; }
        /// <summary>
        /// Seat price is text, so its format is whatever the caller passes in.
        /// </summary>
        public string SeatAmount { get; set; }
        public string PassengerName { get; set; }
    }

    public class UpGradeClassExtraDMPModel
    {
        public string ClassName { get; set; }
        public string PriceOfClass { get; set; }
    }

    public class AncillaryExtraDMPModel
    {
        public string AncillaryCode { get; set; }
        public string PassengerName { get; set; }
        public string Amount { get; set; }
    }

    public class PaymentMethodSelectedDMPModel
    {
        public string PaymentCode { get; set; }
        public string PaymentName { get; set; }
    }

    public class SignInSelroRiaDMPModel
    {
        public string FrequsentFliyerNumber { get; set; }
        /// <summary>
        /// Kept as text, just as passed in.
        /// </summary>
        public string UserTireLevel { get; set; }
        public string StatusMiles { get; set; }
    }

    public class LanguagePreferenceDMPModel
    {
        public string LanguageName { get; set; }
        public string LanguageENName { get; set; }
    }

    public class DeepLinkPage
    {        
        /// <summary>
        /// Page picks the target screen. Id is a free string with no link to Page, so nothing here
        /// checks that they match.
        /// </summary>
        public AppPage Page { get; set; }
        public string Id { get; set; }
    }
}
