/*
 * Nested request shapes for a membership wallet card, and the response returned for it.
 * MembershipRequest holds a ProjectInfo and a RequestModel, whose Payload holds Fields. Each field
 * is a small class with a single value property, so it serialises as an object holding value
 * rather than as a bare value. MembershipCardResponse returns the download link, the platform URLs
 * and template IDs, and generic status and error fields.
 */
using System;
using Newtonsoft.Json;

namespace DallaVex.Shared.Models.User.WalletCardDownload
{
    /// <summary>
    /// Wraps the tier text in a value object, while the name parts in ProjectInfo stay plain
    /// strings.
    /// </summary>
    public class TierName
    {
        public string value { get; set; }
    }

    public class ProjectInfo
    {
        public string ProjectType { get; set; }
        public string projectName { get; set; }
        public string Firstname { get; set; }
        public string SurName { get; set; }
        public string MiddleName { get; set; }
        public TierName TierName { get; set; }
        /// <summary>
        /// Name is separate from Firstname, MiddleName and SurName; nothing here builds one from
        /// the others.
        /// </summary>
        public string Name { get; set; }
    }

    public class ExpirationDate
    {
        public string value { get; set; }
    }

    public class MemberId
    {
        public string value { get; set; }
    }

    public class ProgramPoints
    {
        /// <summary>
        /// This wrapper holds an int, while the miles, segment and name wrappers hold strings.
        /// </summary>
        public int value { get; set; }
    }

    public class MemberName
    {
        public string value { get; set; }
    }

    public class ProgramName
    {
        public string value { get; set; }
    }

    public class AwardMiles
    {
        public string value { get; set; }
    }

    public class ExpiringMiles
    {
        public string value { get; set; }
    }

    public class StatusMiles
    {
        public string value { get; set; }
    }

    public class QualifingSegments
    {
        public string value { get; set; }
    }

    public class Fields
    {
        public MemberId MemberId { get; set; }
        public MemberName MemberName { get; set; }
        public ProgramName ProgramName { get; set; }
        /// <summary>
        /// The two expiry fields use different wrapper types, ExpirationDate and
        /// ExpirationDateOfCard, though each holds one string. The property names mix camelCase and
        /// PascalCase as they stand, and that casing is what each JSON key takes unless serializer
        /// settings change it.
        /// </summary>
        public ExpirationDate expirationDateOnCard { get; set; }
        public ExpirationDateOfCard ExpirationDateOfCard { get; set; }
        public ExpiringMiles expiringMiles { get; set; }
        public ProgramPoints ProgramPoints { get; set; }
        public AwardMiles awardMiles { get; set; }
        public StatusMiles statusMiles { get; set; }
        public QualifingSegments qualifingSegments { get; set; }
    }

    public class Payload
    {
        public Fields fields { get; set; }
    }

    public class ExpirationDateOfCard
    {
        public string value { get; set; }
    }

    public class RequestModel
    {
        /// <summary>
        /// isPersonalized is a string in the request but a bool in MembershipCardResponse.
        /// </summary>
        public string isPersonalized { get; set; }
        public int availablePasses { get; set; }
        /// <summary>
        /// The payload wraps Fields, so member data sits two levels below RequestModel.
        /// </summary>
        public Payload payload { get; set; }
    }

    public class MembershipRequest
    {
        public ProjectInfo projectInfo { get; set; }
        public RequestModel RequestModel { get; set; }
    }

    public class MembershipCardResponse
    {
        public string DownloadLink { get; set; }
        public string adaptiveLinkId { get; set; }
        public string url { get; set; }
        public string iosUrl { get; set; }
        public string androidUrl { get; set; }
        /// <summary>
        /// Here isPersonalized is a bool and the template IDs are ints, while Link holds those same
        /// names as strings.
        /// </summary>
        public bool isPersonalized { get; set; }
        public int availablePasses { get; set; }
        public int iosTemplateId { get; set; }
        public object iosTemplateExternalId { get; set; }
        public int androidTemplateId { get; set; }
        public object androidTemplateExternalId { get; set; }
        public DateTime createdAt { get; set; }
        public DateTime updatedAt { get; set; }
        public string iosPassLinkId { get; set; }
        public string androidPassLinkId { get; set; }
        /// <summary>
        /// status is an int here, while the boarding pass response types hold status as object.
        /// </summary>
        public int status { get; set; }
        public string statusAPI { get; set; }
        public string messageAPI { get; set; }
        public object ex { get; set; }
        public object errorList { get; set; }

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
}
