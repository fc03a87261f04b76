/*
 * Carries the payment-options query and its answer. A PaymentOptionRequest describes the trip
 * through departure time, airport, country, promo code and payment type. The PaymentOptionResponse
 * returns refund and payment-required flags plus a Payment holding a list of PaymentProduct
 * entries. Each entry wraps a PaymentInfo with amounts, surcharge, combinable methods, afop
 * details and optional pop-up text. Most list properties are created empty by constructors, so a
 * fresh or partly deserialized object reads them as empty rather than null.
 */
using System;
using System.Collections.Generic;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public class PaymentOptionRequest
    {
        public CookieSabreDataRequest cookieSabreDataRequest { get; set; }
        /// <summary>
        /// The caller sets IsToday and IsFlightWithIn48Hours next to DepartureDateTime. Nothing
        /// here derives them from it, so the caller must keep the three consistent.
        /// </summary>
        public bool IsToday { get; set; }
        public bool IsFlightWithIn48Hours { get; set; }
        public string CountryCode { get; set; }
        public string AirportCode { get; set; }
        public DateTime DepartureDateTime { get; set; }
        public string PromoCode { get; set; }
        public PaymentType paymentType { get; set; }
    }

    public class PaymentOptionResponse : OperationResult
    {
        public PaymentOptionResult result { get; set; }
        public Payment payment { get; set; }
        public CookieSabreDataRequest cookieSabreDataRequest { get; set; }
        public string status { get; set; }
        public string type { get; set; }
        public string errorCode { get; set; }
        public DateTime timeStamp { get; set; }
        public string message { get; set; }
        /// <summary>
        /// Unlike the afopDetails list inside PaymentInfo, AwardAFOPDetails has no constructor
        /// default and stays null unless set.
        /// </summary>
        public List<AfopDetail> AwardAFOPDetails { get; set; }
    }

    public class PaymentOptionResult
    {
        public string vcrChangeType { get; set; }
        public bool refund { get; set; }
        public bool paymentRequired { get; set; }
    }

    public class Payment
    {
        public Payment()
        {
            paymentProducts = new List<PaymentProduct>();
        }

        public List<PaymentProduct> paymentProducts { get; set; }
    }

    public class PaymentProduct
    {
        public PaymentProduct()
        {
            productType = new List<string>();
        }
        public PaymentInfo paymentInfo { get; set; }
        public List<string> productType { get; set; }
        public int Priorty { get; set; }
    }

    public class PaymentInfo
    {
        public PaymentInfo()
        {
            combinableWith = new List<string>();
            installmentOptions = new List<object>();
            afopDetails = new List<AfopDetail>();
        }
        /// <summary>
        /// InstallmentEnabed is only a flag; the installmentOptions list below is untyped, so its
        /// entries come back as raw JSON objects.
        /// </summary>
        public bool InstallmentEnabed { get; set; }
        public string paymentType { get; set; }
        public string paymentCode { get; set; }
        public AmountResponse amount { get; set; }
        public MinimumAmount minimumAmount { get; set; }
        public Surcharge surcharge { get; set; }
        public List<string> combinableWith { get; set; }
        public List<object> installmentOptions { get; set; }
        public List<AfopDetail> afopDetails { get; set; }
        public PopUpMessage popUpMessages { get; set; }
    }

    public class PopUpMessage
    {
        /// <summary>
        /// Only ExcludeOption is created here; MessageBody has no default and stays null until it
        /// is set or deserialized.
        /// </summary>
        public PopUpMessage()
        {
            ExcludeOption = new List<string>();
        }
        public string Title { get; set; }
        public List<string> MessageBody { get; set; }
        public List<string> ExcludeOption { get; set; }
    }

    public class AmountResponse : BasePrice { }

    public class MinimumAmount : BasePrice { }

    public class Surcharge : BasePrice { }

    public class AfopDetail
    {
        public string fopCode { get; set; }
        public string fopSubCode { get; set; }
        public string PaymentName { get; set; }
        public string LogoURI { get; set; }
        public string AfopQQCode { get; set; }
        public string fopSubQQCode { get; set; }
    }
}
