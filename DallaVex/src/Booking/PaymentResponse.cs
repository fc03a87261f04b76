/*
 * Shapes the result of starting a payment. The root's pspinfo says where and how to send the
 * payer: a URL with method and content type, hidden form fields, input fields and message
 * language. The outer response adds callback, accept, cancel and redirect URLs, with the
 * transaction id, order id and PNR. Card, transaction and client-info types describe amounts,
 * device and contact details in the same text-valued style.
 */
using System;
using DallaVex.CheckIn;
using DallaVex.Shared;
using Newtonsoft.Json;


namespace DallaVex.Booking
{
    public class TelveRiaPaymentResponse : OperationResult
    {
        public GarraLinRootRes root { get; set; }

        public string callbackurl { get; set; }

        public string accepturl { get; set; }
        
        public string cancelurl { get; set; }

        public string redirectUrl { get; set; }

		public string TransactionId { get; set; }

		public string OredrId { get; set; }

		public string PNR { get; set; }
	}

	public class GarraLinRootRes
    {
        public GarraLinPspinfoRes pspinfo { get; set; }
    }

    public class GarraLinCardRes
    {
        public GarraLinAmountRes Amount { get; set; }

        public string Typeid { get; set; }
    }

    /// <summary>
    /// The amount travels as text next to a country id rather than as a number, so any parsing is
    /// up to the reader.
    /// </summary>
    public class GarraLinAmountRes
    {
        public string Countryid { get; set; }

        public string Text { get; set; }
    }

    public class GarraLinTransactionRes
    {
        public GarraLinCardRes Card { get; set; }

        public string Id { get; set; }

        public string Storecard { get; set; }

    }

    public class GarraLinMobileRes
    {
        public string Operatorid { get; set; }

        public string Countryid { get; set; }

        public string Text { get; set; }
    }
    public class GarraLinClientinfoRes
    {
        public GarraLinMobileRes Mobile { get; set; }

        public string Email { get; set; }

        public string Deviceid { get; set; }

        public string Language { get; set; }

        public string Version { get; set; }

        public string Platform { get; set; }
    }

    public class GarraLinPspinfoRes
    {
        public string Id { get; set; }

        public string MerchantAccount { get; set; }

        public string type { get; set; }

        public string Accepturl { get; set; }

        public string name { get; set; }

        public GarraLinURLRes url { get; set; }

        public GarraLinHiddenfieldsRes hiddenfields { get; set; }

        public GarraLinInputfieldsRes inputfields { get; set; }

        public GarraLinMessageRes message { get; set; }

    }

    /// <summary>
    /// Each member is a plain string, so an absent field deserializes as null. PaReq, TermUrl and
    /// MD carry the field names used by a 3-D Secure form post.
    /// </summary>
    public class GarraLinHiddenfieldsRes
    {
        public string service { get; set; }

        public string partner { get; set; }

        public string input_charset { get; set; }

        public string sign_type { get; set; }

        public string seller_id { get; set; }

        public string return_url { get; set; }

        public string total_fee { get; set; }

        public string payment_type { get; set; }

        public string sign { get; set; }

        public string subject { get; set; }

        public string body { get; set; }

        public string out_trade_no { get; set; }

        public string notify_url { get; set; }

        public string PaReq { get; set; }

        public string TermUrl { get; set; }

        public string MD { get; set; }

    }

    public class GarraLinURLRes
    {
        public string contenttype { get; set; }

        public string method { get; set; }

        public string text { get; set; }
    }

    public class GarraLinInputfieldsRes
    {
        /// <summary>
        /// Typed as object so any JSON shape is accepted; Newtonsoft then returns a JToken (object,
        /// array or value) or null.
        /// </summary>
        public object optimized { get; set; }
    }

    public class GarraLinMessageRes
    {
        public string language { get; set; }
    }
}
