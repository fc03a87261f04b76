/*
 * Login result that extends OperationResult with a status, error code, message and timestamp, plus
 * the member's data. The result.user path holds personal and loyalty details, and profile and
 * selroRiaDetails sit alongside it.
 */
using System;

namespace DallaVex.Shared
{
    public class SelroriaLoginResponse : OperationResult
    {
        /// <summary>
        /// A public field rather than a property, created up front so it is non-null unless
        /// reassigned.
        /// </summary>
        public CookieSabreDataRequest CookieSabreDataRequest = new CookieSabreDataRequest();
        public string status { get; set; }
        public ResultResponse result { get; set; }
        public Profile profile { get; set; }
        public UserLoginRes selroRiaDetails { get; set; }
        public string type { get; set; }
        public string errorCode { get; set; }
        public DateTime timeStamp { get; set; }
        public string message { get; set; }
    }
    public class ResultResponse
    {
        public User user { get; set; }
        public bool loyaltyRefreshError { get; set; }
    }
    public class User
    {
        public PersonalDetails personalDetails { get; set; }
        public LoyaltyDetails loyaltyDetails { get; set; }
    }
    public class PersonalDetails
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
    }
}
