/*
 * Profile of a loyalty member as returned by a fetch: identity, contact, address, preferences,
 * document data and tier progress, followed by status fields. The class does not derive from
 * OperationResultStatus. Many of its optional and status fields are typed object, so their content
 * is whatever was assigned and needs a type check before use.
 */
using System;

namespace DallaVex.Shared
{
    public class MemberFetchResponse
    {

        public bool CityInALMS { get; set; }

        /// <summary>
        /// Message is an object here, unlike the string Message on OperationResultStatus.
        /// </summary>
        public object Message { get; set; }

        public string flyerId { get; set; }

        public string name { get; set; }

        public string surname { get; set; }

        public string middleName { get; set; }

        public string titleName { get; set; }

        public string titleValue { get; set; }

        public string nationalityName { get; set; }

        public string nationalityValue { get; set; }

        public string birthDate { get; set; }

        public string gender { get; set; }

        public object maritalStatus { get; set; }

        public string AddressLine1 { get; set; }

        public object AddressLine2 { get; set; }

        public object AddressLine3 { get; set; }

        public object ZipCode { get; set; }

        public string CityName { get; set; }

        public object StateName { get; set; }

        public string CountryName { get; set; }

        public string CityValue { get; set; }

        public object StateValue { get; set; }

        public string CountryValue { get; set; }

        public object JobTitleValue { get; set; }

        public object JobTitleName { get; set; }

        public object Department { get; set; }

        public object Company { get; set; }

        public object PostOfficeBox { get; set; }

        public string PhoneIntCode { get; set; }

        public string PhoneAreaCode { get; set; }

        public object PhoneExtension { get; set; }

        public string PhoneNumber { get; set; }

        public object FaxIntCode { get; set; }

        public object FaxAreaCode { get; set; }

        public string FaxNumber { get; set; }

        public string personalEmailAddress { get; set; }

        public object seatName { get; set; }

        public object seatValue { get; set; }

        public object mealName { get; set; }

        public object mealValue { get; set; }

        public object medicalCareName { get; set; }

        public object medicalCareValue { get; set; }

        /// <summary>
        /// The passport expiry is held both as a DateTime and as separate day, month and year ints;
        /// each is its own property, so nothing here keeps them in step.
        /// </summary>
        public DateTime passportExpiryDate { get; set; }

        public int passportExpiryDay { get; set; }

        public int passportExpiryMonth { get; set; }

        public int passportExpiryYear { get; set; }

        /// <summary>
        /// The marriage date uses the same split into a DateTime plus day, month and year ints, and
        /// each part is set on its own.
        /// </summary>
        public DateTime marriageDate { get; set; }

        public int marriageDay { get; set; }

        public int marriageMonth { get; set; }

        public int marriageYear { get; set; }

        public string Hobbies { get; set; }

        public object passportNumber { get; set; }

        public object natiionalId { get; set; }

        public string phone_type { get; set; }

        public string address_type { get; set; }

        public object placeOfBirth { get; set; }

        /// <summary>
        /// Percentage is an int here but a float in UserLoginRes, so copying that value into this
        /// class needs an explicit cast that drops any fraction; for example, 72.9 becomes 72.
        /// </summary>
        public int Percentage { get; set; }

        /// <summary>
        /// The current and next status miles and segments are ints, ReqSegment is also an int, but
        /// ReqStatusMiles is an object.
        /// </summary>
        public int CurStatusMiles { get; set; }

        public int NextStatusMiles { get; set; }

        public object ReqStatusMiles { get; set; }

        public int CurSegment { get; set; }

        public int NextSegment { get; set; }

        public int ReqSegment { get; set; }

        public string CurrentTierLevel { get; set; }

        public string NextTierLevel { get; set; }

        public int CurrentAwardPoints { get; set; }

        /// <summary>
        /// HighestLevel is a plain flag, and nothing here derives it from CurrentTierLevel or
        /// NextTierLevel.
        /// </summary>
        public bool HighestLevel { get; set; }

        /// <summary>
        /// These fields use the same names as the OperationResultStatus fields ErrorMessage,
        /// ExceptionMessage, ProcessStatus, Errors and Exceptions, but each is typed object.
        /// </summary>
        public object ErrorMessage { get; set; }

        public object ExceptionMessage { get; set; }

        public object ProcessStatus { get; set; }

        public object Errors { get; set; }

        public object Exceptions { get; set; }

        public object ex { get; set; }
    }

}
