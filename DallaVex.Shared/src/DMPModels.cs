/*
 * Top-level analytics payloads, one type per tracked step: flight search, promo code, flight
 * choice, passenger details, seat, upgrade and ancillary extras, payment method, purchase, loyalty
 * join and sign-in, and language change. Each is the argument of the matching IOraclceDMP method.
 * Nearly every value here is a string, prices and quantities included, so callers format numbers
 * before filling them; ProductsSearched is the only int.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class SearchFlightDMPModel
    {
        public string From { get; set; }
        public string To { get; set; }
        public string Date { get; set; }
        public string SearchType { get; set; }
        public string ET_Class { get; set; }
        public string CategoryPath { get; set; }
        public string ETDFareCalendar { get; set; }
    }

    public class PromoCodeAppliedDMPModel
    {
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string OrderPromoCodeId { get; set; }
    }

    /// <summary>
    /// The chosen flight as two lists, outbound parts (with TripType) and return parts, plus an
    /// identifier and a count of products searched.
    /// </summary>
    public class SelectedFlightDetailDMPModel
    {
        public List<SearchFromDMP> Search_From { get; set; }
        public List<SearchToDMP> Search_To { get; set; }
        public string UUID { get; set; }
        public int ProductsSearched { get; set; }
    }

    public class PassengerDetailDMPModel
    {
        /// <summary>
        /// The identifier is spelled UUID, UUId and UUid in different models; C# names are
        /// case-sensitive, so code that sets it must use each model's own spelling.
        /// </summary>
        public string UUId { get; set; }
        public List<PassengerDMP> Passenger_Info { get; set; }
    }

    public class ReseveSeatExtraDMPModel
    {
        public string ET_Class { get; set; }
        public string Sku { get; set; }
        public string Quantity { get; set; }
    }

    /// <summary>
    /// Same fields as AncillaryExtraDMPModel; the two stay separate types because each goes to its
    /// own IOraclceDMP method.
    /// </summary>
    public class UpGradeClassExtraDMPModel
    {
        public string ET_Class { get; set; }
        public string Sku { get; set; }
        public string Quantity { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string Title { get; set; }
    }

    public class AncillaryExtraDMPModel
    {
        public string ET_Class { get; set; }
        public string Sku { get; set; }
        public string Quantity { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string Title { get; set; }
    }

    /// <summary>
    /// Carries the order and its amounts as well as the list of chosen payment details.
    /// </summary>
    public class PaymentMethodSelectedDMPModel
    {
        public List<PaymentDetailDMP> PaymentDetail { get; set; }
        public string UUid { get; set; }

        public string OrderId { get; set; }
        public string Store { get; set; }
        public string UnitPrice { get; set; }
        public string Currency { get; set; }
        public string TransactionPrice { get; set; }
        public string TotalAmount { get; set; }
    }

    public class EcommercePurchaseAnalticsModel
    {
        public string OrderId { get; set; }
        public string Store { get; set; }
        public string TotalAmount { get; set; }
        public string Currency { get; set; }
        public List<OrderLineDMP> OrderLines { get; set; }
        public List<PaymentDetailDMP> PaymentDetail { get; set; }
    }

    /// <summary>
    /// Join and Event are both free strings; SignInSelroRiaDMPModel pairs Sign_in with Event in the
    /// same way.
    /// </summary>
    public class JoinSelroRiaDMPModel
    {
        public string Join { get; set; }
        public string Event { get; set; }
    }

    public class SignInSelroRiaDMPModel
    {
        public string Sign_in { get; set; }
        public string Event { get; set; }
    }

    public class LanguagePreferenceDMPModel
    {
        public string LanguageId { get; set; }
    }
}
