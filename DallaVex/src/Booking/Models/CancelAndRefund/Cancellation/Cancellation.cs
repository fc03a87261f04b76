/*
 * Defines the classes a cancellation reply is read into: a result carrying cancelledReloc, a total
 * refund breakdown, per-document refund info with passenger data, and refund targets. The refund
 * total nests three levels, TotalRefund, SubElement and SubElement2, each with a label and its own
 * price class. Every price class holds alternatives as nested lists of Alternative. Numbered
 * classes such as Price2 to Price5 share one shape but are distinct types.
 */
using System.Collections.Generic;
using DallaVex.Shared;

namespace DallaVex.Booking.Models.CancelAndRefund.Cancellation
{
    public class CancelAndRefundCancelResponse : OperationResult
    {
        /// <summary>
        /// RefundIsApplicable is false whenever the JSON lacks the key; nothing in these classes
        /// derives it from the refund data.
        /// </summary>
        public bool RefundIsApplicable { get; set; }
        public string cancelledReloc { get; set; }
        public TotalRefund totalRefund { get; set; }
        public List<RefundDocumentInfoList> refundDocumentInfoList { get; set; }
        public List<RefundTarget> refundTargets { get; set; }
    }

    public class Price
    {
        public List<List<Alternative>> alternatives { get; set; }
    }


    public class Price2
    {
        public List<List<Alternative>> alternatives { get; set; }
    }

    public class Price3
    {
        public List<List<Alternative>> alternatives { get; set; }
    }

    public class SubElement2
    {
        public string label { get; set; }
        public Price3 price { get; set; }
    }

    public class SubElement
    {
        public string label { get; set; }
        public Price2 price { get; set; }
        public List<SubElement2> subElements { get; set; }
    }

    /// <summary>
    /// Nesting stops at SubElement2, which has no subElements list, so a deeper level in the reply
    /// is dropped without error under default settings that ignore unknown members.
    /// </summary>
    public class TotalRefund
    {
        public string label { get; set; }
        public Price price { get; set; }
        public List<SubElement> subElements { get; set; }
    }

    public class DocumentDetails
    {
        public string documentType { get; set; }
        public string documentNumber { get; set; }
    }




    public class Price4
    {
        public List<List<Alternative>> alternatives { get; set; }
    }

    public class RefundPayment
    {
        public string paymentCode { get; set; }
        public string paymentType { get; set; }
        public string identifier { get; set; }
        public Price4 price { get; set; }
    }


    public class PassengerDetails
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string prefix { get; set; }
    }



    public class Phone
    {
        public string type { get; set; }
        public string countryCode { get; set; }
        public string areaCode { get; set; }
        public string number { get; set; }
        public string extension { get; set; }
    }

    public class PassengerInfo
    {
        public string dateOfBirth { get; set; }
        public string gender { get; set; }
        public string type { get; set; }
        public List<string> emails { get; set; }
        public List<Phone> phones { get; set; }
    }

    public class SpecialPreferences
    {
        public string mealPreference { get; set; }
        public string seatPreference { get; set; }
        public List<string> specialRequests { get; set; }
    }

    public class Preferences
    {
        public SpecialPreferences specialPreferences { get; set; }
        public List<object> frequentFlyer { get; set; }
    }

    public class DocumentInfo
    {
        public string issuingCountry { get; set; }
        public string documentNumber { get; set; }
        public string documentType { get; set; }
        public string nationality { get; set; }
        public string expirationDate { get; set; }
    }

    public class Passenger
    {
        public string id { get; set; }
        /// <summary>
        /// An absent passengerIndex reads as 0, the same value as an explicit 0.
        /// </summary>
        public int passengerIndex { get; set; }
        public PassengerDetails passengerDetails { get; set; }
        public PassengerInfo passengerInfo { get; set; }
        public Preferences preferences { get; set; }
        public DocumentInfo documentInfo { get; set; }
    }

    /// <summary>
    /// Despite its name this class is a single list element; the response holds a List of them,
    /// each pairing a document with its refund payments and passenger.
    /// </summary>
    public class RefundDocumentInfoList
    {
        public string id { get; set; }
        public DocumentDetails documentDetails { get; set; }
        public List<RefundPayment> refundPayments { get; set; }
        public Passenger passenger { get; set; }
    }

    public class Price5
    {
        public List<List<Alternative>> alternatives { get; set; }
    }

    public class Refund
    {
        public string paymentCode { get; set; }
        public string paymentType { get; set; }
        public string identifier { get; set; }
        public Price5 price { get; set; }
    }



    public class DocumentRef
    {
        public string @ref { get; set; }
    }

    public class RefundTarget
    {
        public string type { get; set; }
        public string id { get; set; }
        public Refund refund { get; set; }
        public List<DocumentRef> documentRefs { get; set; }
    }

    /// <summary>
    /// RootObject has the same four JSON members as the response class but neither
    /// RefundIsApplicable nor the OperationResult base, so the same JSON can be read into either.
    /// </summary>
    public class RootObject
    {
        public string cancelledReloc { get; set; }
        public TotalRefund totalRefund { get; set; }
        public List<RefundDocumentInfoList> refundDocumentInfoList { get; set; }
        public List<RefundTarget> refundTargets { get; set; }

    }


}
