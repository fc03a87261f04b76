/*
 * Shapes a login reply: a status string plus a Results object that holds the user's name,
 * TravelBankDetails and a loyaltyRefreshError flag. Inheriting OperationResult adds the shared
 * result fields.
 */
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    ///  Travel Bank authentication API login response.
    /// </summary>
    public class TravelBankLoginResponse : OperationResult
    {
        public string status { get; set; }
        public Results result { get; set; }
    }

    public class PersonalDetails
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
    }

    public class Balance
    {
        /// <summary>
        /// amount is a double, so it is a binary floating-point value.
        /// </summary>
        public double amount { get; set; }
        public string currency { get; set; }
    }

    public class User
    {
        public PersonalDetails personalDetails { get; set; }
        public TravelBankDetails travelBankDetails { get; set; }
    }

    public class Results
    {
        public User user { get; set; }
        public bool loyaltyRefreshError { get; set; }
    }

}
