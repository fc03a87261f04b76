/*
 * Defines the classes a cancellation confirmation reply is read into, mirroring the cancellation
 * model and adding a messages list and cancellationStatus. The Cancellation namespace is imported,
 * yet each type declared in both namespaces, such as TotalRefund or RefundTarget, resolves here to
 * the copy declared in this namespace, because C# searches the enclosing namespace before the
 * file's using directives. The two sets are therefore separate types, and an object of one cannot
 * be assigned to the other even when their JSON is identical.
 */
using System.Collections.Generic;
using DallaVex.Booking.Models.CancelAndRefund.Cancellation;
using DallaVex.Shared;

namespace DallaVex.Booking.Models.CancelAndRefund.Confirmation
{
    public class CancelAndRefundConfirmResponse : OperationResult
    {
        /// <summary>
        /// RefundIsApplicable stays false unless the JSON sets it.
        /// </summary>
        public bool RefundIsApplicable { get; set; }


        /// <summary>
        /// Typed as object, so Newtonsoft fills each element with a JObject or JArray for
        /// structured values and a plain value such as a string or long for primitives, never a
        /// model class; callers must inspect each element themselves.
        /// </summary>
        public List<object> messages { get; set; }
        public string cancelledReloc { get; set; }
        /// <summary>
        /// cancellationStatus is kept as a raw string; no set of accepted values is enforced here.
        /// </summary>
        public string cancellationStatus { get; set; }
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
    /// Same three-level refund breakdown as the cancellation model: a label at each level, prices
    /// as nested Alternative lists, and no list below SubElement2.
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
        /// A missing passengerIndex reads as 0 and a missing nested object as null, so callers must
        /// null-check passengerDetails, passengerInfo, preferences and documentInfo.
        /// </summary>
        public int passengerIndex { get; set; }
        public PassengerDetails passengerDetails { get; set; }
        public PassengerInfo passengerInfo { get; set; }
        public Preferences preferences { get; set; }
        public DocumentInfo documentInfo { get; set; }
    }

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
        /// <summary>
        /// Without a JsonProperty attribute this binds the JSON key ref; the @ only lets the
        /// keyword be a member name.
        /// </summary>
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
    /// Matches the response class member for member except RefundIsApplicable and the
    /// OperationResult base.
    /// </summary>
    public class RootObject
    {
        public List<object> messages { get; set; }
        public string cancelledReloc { get; set; }
        public string cancellationStatus { get; set; }
        public TotalRefund totalRefund { get; set; }
        public List<RefundDocumentInfoList> refundDocumentInfoList { get; set; }
        public List<RefundTarget> refundTargets { get; set; }
    }
}
