/*
 * Models for downloading wallet passes. BoardingPassCardDownloadRequest asks by PNR and last name,
 * and the response holds a list of BoardingPass items, each with its own Link list and status
 * fields. GPayWalletResponse reports whether a country is supported, and BoardingPassImageResopnse
 * returns pass images as byte arrays. The response types extend OperationResult and add their own
 * status and error fields, mostly typed object.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace DallaVex.Shared.Models.User.WalletCardDownload
{
    public class BoardingPassCardDownloadRequest
    {
        public String PNR { get; set; }
        public String LastName { get; set; }
        /// <summary>
        /// The check-in type is a bare int; this class gives no meaning to its values.
        /// </summary>
        public int CheckInType { get; set; }
    }

    public class BoardingPassCardDownloadRespones : OperationResult
    {
        /// <summary>
        /// Not initialised, so it stays null rather than empty until it is assigned.
        /// </summary>
        public List<BoardingPass> boardingPasses { get; set; }
        public object ex { get; set; }
        public object status { get; set; }
        public object type { get; set; }
        public DateTime timeStamp { get; set; }
        public object message { get; set; }
        public object details { get; set; }
        public object error { get; set; }
        public object error_description { get; set; }
        public bool sessionExpired { get; set; }
        public object cookieSabreDataRequest { get; set; }
        public DateTime date { get; set; }
    }

    /// <summary>
    /// One download link: a general URL plus separate iOS and Android URLs, template IDs and pass
    /// link IDs, along with creation and update times.
    /// </summary>
    public class Link
    {
        public string DownloadLink { get; set; }
        public int status { get; set; }
        public string adaptiveLinkId { get; set; }
        public string adaptiveLinkExternalId { get; set; }
        public string iosTemplateId { get; set; }
        public string iosTemplateExternalId { get; set; }
        public string androidTemplateId { get; set; }
        public string androidTemplateExternalId { get; set; }
        public string url { get; set; }
        public string iosUrl { get; set; }
        public string androidUrl { get; set; }
        public DateTime createdAt { get; set; }
        public DateTime updatedAt { get; set; }
        /// <summary>
        /// isPersonalized is a string here but a bool in MembershipCardResponse, so values cannot
        /// be copied between the two without conversion.
        /// </summary>
        public string isPersonalized { get; set; }
        public int availablePasses { get; set; }
        public int flightId { get; set; }
        public string flightExternalId { get; set; }
        public string iosPassLinkId { get; set; }
        public string androidPassLinkId { get; set; }
    }

    /// <summary>
    /// Each pass carries its own status and error fields beside its links, so every item in the
    /// list holds its own outcome.
    /// </summary>
    public class BoardingPass
    {
        public List<Link> links { get; set; }
        public string statusAPI { get; set; }
        public string messageAPI { get; set; }
        public object ex { get; set; }
        public object errorList { get; set; }

        public object status { get; set; }
        public object type { get; set; }
        public object errorCode { get; set; }
        public DateTime timeStamp { get; set; }
        public object message { get; set; }
        public object details { get; set; }
        public object error { get; set; }
        public object error_description { get; set; }
        public bool sessionExpired { get; set; }
        public object cookieSabreDataRequest { get; set; }
        public DateTime date { get; set; }
    }
    /// <summary>
    /// Adds a country-support flag to OperationResult, together with the same generic status and
    /// error fields as the boarding pass response.
    /// </summary>
    public class GPayWalletResponse : OperationResult
    {
        public bool isCountrySupported { get; set; }
        public object ex { get; set; }
        public object status { get; set; }
        public object type { get; set; }
        public DateTime timeStamp { get; set; }
        public object message { get; set; }
        public object details { get; set; }
        public object error { get; set; }
        public object error_description { get; set; }
        public bool sessionExpired { get; set; }
        public object cookieSabreDataRequest { get; set; }
        public DateTime date { get; set; }
    }

    /// <summary>
    /// Returns one BoardingPassImage per pass; like the other list here, it is null until assigned.
    /// </summary>
    public class BoardingPassImageResopnse : OperationResult
    {
        public List<BoardingPassImage> boardingPasses { get; set; }
    }

    public class BoardingPassImage
    {
        /// <summary>
        /// The pass image as raw bytes, unlike the Base64 string used for the passport scan
        /// request.
        /// </summary>
        public byte[] boardingPassByteImage { get; set; }
    }

}
