/*
 * Describes a payment response and the nested payment setup it carries. TelveRiaSDKPaymentResponse
 * adds payment, booking and device fields to OperationResult and holds an Initializepayment, which
 * groups a Transaction (amount, callback and accept URLs, order number), client info with a mobile
 * entry, and billing data. Most leaf values sit in small wrapper classes whose only member is a
 * text string, so reading a value means going one level deeper, as in billingData.city.text.
 */
using DallaVex.Shared;

namespace DallaVex.Booking.Models.Payment.SDK
{
    public class TelveRiaSDKPaymentResponse : OperationResult
    {
        /// <summary>
        /// paymentId and PaymentId are two distinct properties because C# names are case-sensitive,
        /// as are remark (object) and Remark (string); code must read the same one it set.
        /// </summary>
        public Initializepayment initializepayment { get; set; }
        public object remark { get; set; }
        public string paymentId { get; set; }
        public string text1 { get; set; }
        public string text2 { get; set; }
        public string PaymentId { get; set; }
        public string pnr { get; set; }
        public string Remark { get; set; }
        public string Url { get; set; }
        public string Language { get; set; }
        public string PaymentCode { get; set; }
        public string DepartureDate { get; set; }
        public AppPlatform Platform { get; set; }
        public string DeviceId { get; set; }
        /// <summary>
        /// Both flags default to false when not set.
        /// </summary>
        public bool IsUrbanAirShip { get; set; }
        public bool IsNotificationOn { get; set; }

    }
    public class Amount
    {
        public int countryid { get; set; }
        public string text { get; set; }
        /// <summary>
        /// Only text is typed as string; format, symbol, currency and currencyid are object, so
        /// their contents depend on what gets assigned.
        /// </summary>
        public object format { get; set; }
        public object symbol { get; set; }
        public object currency { get; set; }
        public object currencyid { get; set; }
    }

    public class CallbackUrl
    {
        public string text { get; set; }
    }

    public class AcceptUrl
    {
        public string text { get; set; }
    }

    public class Transaction
    {
        public Amount amount { get; set; }
        public CallbackUrl callback_url { get; set; }
        public AcceptUrl accept_url { get; set; }
        public string orderno { get; set; }
        public string typeid { get; set; }
    }

    public class Mobile
    {
        public object verified { get; set; }
        public string operatorid { get; set; }
        public string countryid { get; set; }
        public string text { get; set; }
    }

    public class Clientinfo
    {
        public Mobile mobile { get; set; }
        public string email { get; set; }
        public string deviceid { get; set; }
        public string language { get; set; }
        public string version { get; set; }
        public string platform { get; set; }
        public object appid { get; set; }
    }

    public class FullName
    {
        public string text { get; set; }
    }

    public class Street
    {
        public string text { get; set; }
    }

    public class PostalCode
    {
        public string text { get; set; }
    }

    public class State
    {
        public string text { get; set; }
    }

    public class City
    {
        public string text { get; set; }
    }

    public class BillingData
    {
        public FullName fullName { get; set; }
        public Street street { get; set; }
        public PostalCode postalCode { get; set; }
        public State state { get; set; }
        public City city { get; set; }
        public string countryId { get; set; }
    }

    public class Initializepayment
    {
        public Transaction transaction { get; set; }
        public Clientinfo clientinfo { get; set; }
        public BillingData billingData { get; set; }
        /// <summary>
        /// account and clientid are ints and default to 0 when not set.
        /// </summary>
        public int account { get; set; }
        public int clientid { get; set; }
    }
}
