/*
 * Types for a card scan call. The request carries a recognizer type and the card image as Base64
 * text. The response wraps status and error fields around a Data block, which holds the
 * recognizer's timing and its task and worker IDs, plus a Result with the card number, owner, type
 * and expiry.
 */
using System;

namespace DallaVex.Booking
{
    public class CreditCardScanRequest
    {
        public string recognizerType { get; set; }
        /// <summary>
        /// The image bytes are encoded as Base64 text so they can travel inside a JSON string.
        /// </summary>
        public string imageBase64 { get; set; }
    }

    public class CreditCardScanResponse
    {
        public string code { get; set; }
        public string summary { get; set; }
        public Data data { get; set; }
        public string statusAPI { get; set; }
        public string messageAPI { get; set; }
        /// <summary>
        /// Error and status members typed object accept whatever JSON shape the service returns,
        /// from null to nested objects.
        /// </summary>
        public object ex { get; set; }
        public object errorList { get; set; }
        public object status { get; set; }
        public object type { get; set; }
        public object errorCode { get; set; }
        public DateTime timeStamp { get; set; }
        public string message { get; set; }
        public object details { get; set; }
        public object error { get; set; }
        public object error_description { get; set; }
        public bool sessionExpired { get; set; }
        public object cookieSabreDataRequest { get; set; }
        public DateTime date { get; set; }
    }

    public class Data
    {
        public string recognizer { get; set; }
        public string version { get; set; }
        public DateTime startTime { get; set; }
        public DateTime finishTime { get; set; }
        public float durationTimeInSeconds { get; set; }
        public int taskId { get; set; }
        public int workerId { get; set; }
        public Result result { get; set; }
    }

    public class Result
    {
        public string cardNumber { get; set; }
        public string owner { get; set; }
        public Validthru validThru { get; set; }
        public string type { get; set; }
    }

    public class Validthru
    {
        public int day { get; set; }
        public int month { get; set; }
        public int year { get; set; }
        /// <summary>
        /// The expiry as read from the card, kept beside the parsed day, month and year.
        /// </summary>
        public string originalString { get; set; }
    }
}
