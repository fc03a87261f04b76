/*
 * Shapes the JSON returned for a payment order: the order with its amounts, payer, chosen pay
 * option and a redirect (URL, method, posted params), beside booking results such as PNR,
 * ticketing time limit, ticket numbers, account number and USSD code details. The response types
 * extend OperationResult, so they also carry its shared result fields. No attributes rename
 * anything, so each JSON key is the property name as written.
 */
using System.Collections.Generic;
using DallaVex.Shared;
using Newtonsoft.Json;

namespace DallaVex.Booking
{
    public class FloCashOrderResponse : OperationResult
    {
        public OrderRes order { get; set; }
        public string TktTimeLimit { get; set; }
        public string PNR { get; set; }
        public TimeToTicket timeToTicket { get; set; }

        public List<string> TicketNumbers { get; set; }
        public string AccountNumber { get; set; }
        public bool IsUSSDEnabeled { get; set; }
        public string USSDCode { get; set; }
        public string USSDCodeDescription { get; set; }
        public List<USSDElement> USSDElement { get; set; }

        /// <summary>
        /// Starting with an empty list keeps TicketNumbers non-null when the JSON leaves the key
        /// out; an explicit null in the JSON still replaces it.
        /// </summary>
        public FloCashOrderResponse()
        {
            TicketNumbers = new List<string>();
        }
    }

    public class OrderRes
    {
        public double amount { get; set; }
        public double capturedAmount { get; set; }
        public double refundedAmount { get; set; }
        public long orderDate { get; set; }
        public string currency { get; set; }
        public string currencyName { get; set; }
        public string item_name { get; set; }
        public string item_price { get; set; }
        public int quantity { get; set; }
        public string orderId { get; set; }
        public string tracking { get; set; }
        public string traceNumber { get; set; }
        public string partnerMessage { get; set; }
        public string status { get; set; }
        public string statusDesc { get; set; }
        public string partnerTxn { get; set; }
        public string paymentChannel { get; set; }
        public PayerRes payer { get; set; }
        public PayOptionRes payOption { get; set; }
        public string instruction { get; set; }
        public Redirect redirect { get; set; }
    }

    public class PayerRes
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string email { get; set; }
        public string mobile { get; set; }
    }

    public class PayOptionRes
    {
        public int id { get; set; }
        public string displayName { get; set; }
        public string type { get; set; }
        public string logo { get; set; }
    }

    public class Params
    {
        public string amount { get; set; }
        public string Id { get; set; }
        public string Hash { get; set; }
        public string transactionID { get; set; }
    }

    public class Redirect
    {
        public string url { get; set; }
        public string method { get; set; }
        /// <summary>
        /// The @ prefix lets the C# keyword serve as the name, so the JSON key is plain "params".
        /// </summary>
        public Params @params { get; set; }
        public string PostHtmlContent { get; set; }
    }

    /// <summary>
    /// Lists payment options per country; this list starts null, unlike TicketNumbers above.
    /// </summary>
    public class FlocashPaymentOptionsCountriesResponse : OperationResult
    {
        public List<FlocashPaymentOptionsCountriesRes> FlocashPaymentOptionsCountriesResponses { get; set; }
    }
}
