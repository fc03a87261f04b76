/*
 * Builds the body that starts a payment. It holds the transaction (amount, order number, type,
 * callback and accept URLs), client info, account, client id and billing data. Beside these sits
 * booking context: remark, payment ids, language, departure date, platform, device id, and
 * notification and consent flags. URL and amount values sit inside small objects with a text
 * member.
 */
using DallaVex.Shared;
using Newtonsoft.Json;
using System;

namespace DallaVex.Booking
{
    public class InitializeRequest
    {
        /// <summary>
        /// The JSON key is Initializepayment as written, and every payment-specific part sits under
        /// it.
        /// </summary>
        public GarraLinInitializePaymentReq Initializepayment { get; set; }

        public CookieSabreDataRequest cookieSabreDataRequest { get; set; }
        public string Remark { get; set; }
        public string PaymentId { get; set; }
        public string Language { get; set; }
        public string PaymentCode { get; set; }
        public string DepartureDate { get; set; }
        public AppPlatform Platform { get; set; }
        public string DeviceId { get; set; }
        public bool IsUrbanAirShip { get; set; }
        public bool IsNotificationOn { get; set; }
        public bool IsConsentOn { get; set; }
    }

    public class GarraLinInitializePaymentReq
    {
        public GarraLinInitializeTransactionReq Transaction { get; set; }

        public GarraLinInitializeClientinfoReq Clientinfo { get; set; }

        public string Account { get; set; }

        public string Clientid { get; set; }

        public BillingDataTelveRia billingData { get; set; }
    }

    public class GarraLinInitializeClientinfoReq
    {
        public GarraLinInitializeMobileReq Mobile { get; set; }

        public string Email { get; set; }

        public string LastName { get; set; }

        public string Deviceid { get; set; }

        public string Language { get; set; }

        public string Version { get; set; }

        public string Platform { get; set; }
    }

    public class BillingDataTelveRia
    {
        /// <summary>
        /// All five parts start non-null, so callers can set City.Text and the like straight away;
        /// only CountryId starts null.
        /// </summary>
        public BillingDataTelveRia()
        {
            this.fullName = new BillingDataTelveRiaFullName();
            this.street = new BillingDataTelveRiaStreet();
            this.PostalCode = new BillingDataTelveRiaPostalCode();
            this.State = new BillingDataTelveRiaState();
            this.City = new BillingDataTelveRiaCity();
        }

        public BillingDataTelveRiaFullName fullName { get; set; }

        public BillingDataTelveRiaStreet street { get; set; }

        public BillingDataTelveRiaPostalCode PostalCode { get; set; }

        public BillingDataTelveRiaState State { get; set; }

        public BillingDataTelveRiaCity City { get; set; }

        public string CountryId { get; set;}

        // The plain values of the parts above, as the TelveRia purchase sends them.
        [Newtonsoft.Json.JsonIgnore] public string city => City?.Text;
        /// <summary>
        /// JsonIgnore keeps these out of the JSON, so state is not written beside State. The
        /// null-conditional read gives null instead of throwing if a part was set to null; with
        /// State.Text = "Texas", state returns "Texas".
        /// </summary>
        [Newtonsoft.Json.JsonIgnore] public string state => State?.Text;
        /// <summary>
        /// Maps to street; fullName and PostalCode have no flat counterpart.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore] public string address => street?.Text;
    }

    public class BillingDataTelveRiaFullName
    {   
        public string Text { get; set; }
    }


    public class BillingDataTelveRiaStreet
    {
        public string Text { get; set; }
    }

    public class BillingDataTelveRiaCity
    {
        public string Text { get; set; }
    }

    public class BillingDataTelveRiaPostalCode
    {
        public string Text { get; set; }
    }

    public class BillingDataTelveRiaState
    {
        public string Text { get; set; }
    }

    public class GarraLinInitializeMobileReq
    {
        public string Operatorid { get; set; }

        public string Countryid { get; set; }

        public string Text { get; set; }
    }
    public class GarraLinInitializeTransactionReq
    {
        public GarraLinInitializeAmountReq Amount { get; set; }

        public string Orderno { get; set; }

        public string Typeid { get; set; }

        /// <summary>
        /// No attributes rename these, so the underscores stay in the JSON keys callback_url and
        /// accept_url.
        /// </summary>
        public CallbackUrl callback_url { get; set; }

        public AcceptUrl accept_url { get; set; }
    }

    public class CallbackUrl
    {
        public string text { get; set; }
    }

    public class AcceptUrl
    {
        public string text { get; set; }
    }

    public class GarraLinInitializeAmountReq
    {
        public string Countryid { get; set; }

        /// <summary>
        /// The amount is text paired with a country id, matching the amount shape on the response
        /// side.
        /// </summary>
        public string Text { get; set; }
    }
}
