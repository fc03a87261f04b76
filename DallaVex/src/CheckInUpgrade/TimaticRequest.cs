/*
 * Defines the request and response payloads for travel-document verification. A verify request
 * names passengers by id, an add request supplies each passenger's document and residency details,
 * and the response returns the reservation and results. Both requests carry a
 * CookieSabreDataRequest and a returnSession flag, and the response carries a
 * CookieSabreDataRequest back.
 */
using DallaVex.Shared;
using System.Collections.Generic;

namespace DallaVex.CheckInUpgrade
{
    public class TimaticVerifyRequest
    {
        public TimaticVerifyRequest()
        {
            passengerIds = new List<string>(); 
            checkInSabreDataRequest = new CookieSabreDataRequest();
        }

        public CookieSabreDataRequest checkInSabreDataRequest { get; set; }
        public List<string> passengerIds { get; set; }
        public bool returnSession { get; set; }
    }
    public class TimaticAddRequest
    {
        public TimaticAddRequest()
        {
            passengerInformation = new List<PassengerInformationTimatic>();
        }

        /// <summary>
        /// Unlike in TimaticVerifyRequest, no constructor creates this, so it stays null until
        /// assigned.
        /// </summary>
        public CookieSabreDataRequest checkInSabreDataRequest { get; set; }
        public List<PassengerInformationTimatic> passengerInformation { get; set; }
        public bool returnSession { get; set; }
    }
    public class PassengerInformationTimatic 
    {
        public string passengerId { get; set; }
        public string documentType { get; set; }
        /// <summary>
        /// Not initialized, so it is null for a passenger given no residency details.
        /// </summary>
        public Residency residency { get; set; }
        public string stayType { get; set; }
        public string returnDate { get; set; }
        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        public bool visaVerified { get; set; }
    }
    public class Residency
    {
        public string documentType { get; set; }
        public string countryCode { get; set; }
    }
    public class TimaticVerifyResponse:OperationResult
    {
        public TimaticVerifyResponse()
        {
            checkInSabreDataRequest = new CookieSabreDataRequest(); 
        }
        /// <summary>
        /// reservation and results stay null until set; the constructor creates only
        /// checkInSabreDataRequest.
        /// </summary>
        public Reservation reservation { get; set; }
        public List<Result> results { get; set; }

        public CookieSabreDataRequest checkInSabreDataRequest { get; set; }
    }
    /// <summary>
    /// Maps a combo entry through Newtonsoft attributes, so the JSON keys are ComboId, ComboName,
    /// ComboLabel and Combovalue rather than the C# property names.
    /// </summary>
    public class DocumentType
    {
        [Newtonsoft.Json.JsonProperty("ComboId")]
        public int Id { get; set; }

        [Newtonsoft.Json.JsonProperty("ComboName")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("ComboLabel")]
        public string Label { get; set; }

        /// <summary>
        /// On serialization the key is written exactly as given, with a lowercase v.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Combovalue")]
        public string Value { get; set; }
    }
}
