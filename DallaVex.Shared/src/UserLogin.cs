/*
 * Login request and response: UserLogInBOReq carries a member ID and password, and UserLoginRes
 * returns the member's profile, consent flags, tier progress and a TokenResponseBO on top of
 * OperationResultStatus. Dates such as BirthDate, EnrollmentDate and ExpiryDateOnCard are strings
 * here, while TokenResponseBO holds expires and issued as DateTime.
 */
using System;

namespace DallaVex.Shared
{
    public class UserLogInBOReq
    {
        public string MemberID { get; set; }
        public string Password { get; set; }

    }
    public class UserLoginRes : OperationResultStatus
    {
        public bool Consent_Email_Marketing { get; set; }
        public bool Consent_ETHoliday { get; set; }
        public bool Consent_Newsletter { get; set; }
        public bool Consent_SMS { get; set; }
        public bool Consent_checked { get; set; }
        public string BirthDate { get; set; }
        public int CurrentAwardPoints { get; set; }
        public string CurrentTierLevel { get; set; }
        public string CurrentTierLevelCode { get; set; }
        public int CurSegment { get; set; }
        public int CurStatusMiles { get; set; }
        public string EmailAddress { get; set; }
        public string EnrollmentDate { get; set; }
        public string ErrorCode { get; set; }
        public string ExpiryDateOnCard { get; set; }
        public string FlyerID { get; set; }
        public bool HighestLevel { get; set; }
        public string MiddleName { get; set; }
        public string Name { get; set; }
        public string MembershipDate { get; set; }
        public int NextSegment { get; set; }
        public string Status { get; set; }
        public int NextStatusMiles { get; set; }
        public string NextTierLevel { get; set; }
        public string OtherPhoneNumber { get; set; }
        public string PassportNumber { get; set; }
        /// <summary>
        /// Percentage is a float here, unlike the int Percentage on MemberFetchResponse.
        /// </summary>
        public float Percentage { get; set; }
        public string PhoneNumber { get; set; }
        public string Surname { get; set; }
        public string Title { get; set; }
        public string TitleValue { get; set; }
        public string Gender { get; set; }
        public string CountryCode { get; set; }
        /// <summary>
        /// TokenResponse is not created here, so it is null unless set.
        /// </summary>
        public TokenResponseBO TokenResponse { get; set; }
    }

    /// <summary>
    /// Holds the token data, with its own Message and ProcessStatus separate from the ones in the
    /// outer OperationResultStatus.
    /// </summary>
    public class TokenResponseBO
    {
        public string access_token { get; set; }
        
        /// <summary>
        /// expires and issued are non-nullable DateTime, so a missing value reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime expires { get; set; }
       
        public DateTime issued { get; set; }
        public string Message { get; set; }
        public string ProcessStatus { get; set; }
        public string token_type { get; set; }
        public string userName { get; set; }
    }
}
