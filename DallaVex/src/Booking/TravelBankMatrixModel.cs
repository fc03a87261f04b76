/*
 * Describes a balance-and-price reply. It holds the amount available for the trip, the available
 * funds, one sub-balance, two parallel breakdowns into fee, tax, base and insurance, and the
 * user's profile. Each money holder is its own class with the same double amount and string
 * currency pair, so Fee and Fee2 match in shape but are not interchangeable types.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class TravelBankResponse : OperationResult
    {
        public AvailableAmountForTrip availableAmountForTrip { get; set; }
        public AvailableFunds availableFunds { get; set; }
        public Subbalances subbalances { get; set; }
        public BalanceElements balanceElements { get; set; }
        public PriceElements priceElements { get; set; }
        public Profile profile { get; set; }
		public string result { get; set; }
    }

    public class AvailableAmountForTrip
    {
        public double amount { get; set; }
        public string currency { get; set; }
    }

    public class AvailableFunds
    {
        public double amount { get; set; }
        public string currency { get; set; }
    }

    public class FulLANDMISC
    {
        public double amount { get; set; }
        public string currency { get; set; }
    }

    public class Subbalances
    {
        /// <summary>
        /// On reading, Newtonsoft matches this property to its JSON key case-insensitively, and it
        /// writes the name back with exactly this spelling.
        /// </summary>
        public FulLANDMISC fulL_AND_MISC { get; set; }
    }

    public class Fee
    {
        public double amount { get; set; }
        public string currency { get; set; }
    }

    public class Tax
    {
        public double amount { get; set; }
        public string currency { get; set; }
    }

    public class Base
    {
        public double amount { get; set; }
        public string currency { get; set; }
    }

    public class Insurance
    {
        public double amount { get; set; }
        public string currency { get; set; }
    }

    /// <summary>
    /// The amounts are doubles, so a sum such as fee + tax + base + insurance can carry binary
    /// rounding: 0.1 + 0.2 gives 0.30000000000000004. Nothing here totals them.
    /// </summary>
    public class BalanceElements
    {
        public Fee fee { get; set; }
        public Tax tax { get; set; }
        /// <summary>
        /// base is a C# keyword, so the '@' marks a verbatim identifier and is not part of the
        /// name. The property serializes as "base" with no attribute needed.
        /// </summary>
        public Base @base { get; set; }
        public Insurance insurance { get; set; }
    }

    public class Fee2
    {
        public double amount { get; set; }
        public string currency { get; set; }
    }

    public class Tax2
    {
        public double amount { get; set; }
        public string currency { get; set; }
    }

    public class Base2
    {
        public double amount { get; set; }
        public string currency { get; set; }
    }

    public class Insurance2
    {
        public double amount { get; set; }
        public string currency { get; set; }
    }

    /// <summary>
    /// Has the same four parts as BalanceElements but uses separate types, and nothing here relates
    /// the two breakdowns.
    /// </summary>
    public class PriceElements
    {
        public Fee2 fee { get; set; }
        public Tax2 tax { get; set; }
        public Base2 @base { get; set; }
        public Insurance2 insurance { get; set; }
    }

    public class UserDetails
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
    }

    public class UserInfo
    {
        public List<string> emails { get; set; }
        public List<object> phones { get; set; }
        public List<Address> addresses { get; set; }
    }

    public class TravelPreferences
    {
        public string seatPreference { get; set; }
        public string mealPreference { get; set; }
        public List<object> specialRequests { get; set; }
    }

    public class UserCreditCard
    {
        public object type { get; set; }
        public object id { get; set; }
        public string number { get; set; }
        public string holderName { get; set; }
        public string expirationDate { get; set; }
        public string cardCode { get; set; }
    }

    /// <summary>
    /// The profile lists and those in UserInfo have no defaults and are null when absent.
    /// dateModified reads DateTime.MinValue when missing, and profileStatus defaults to false.
    /// </summary>
    public class Profile
    {
        public UserDetails userDetails { get; set; }
        public UserInfo userInfo { get; set; }
        public List<object> frequentFlyers { get; set; }
        public string username { get; set; }
        public string userID { get; set; }
        public List<object> consents { get; set; }
        public bool hasChildren { get; set; }
        public bool corporateUser { get; set; }
        public TravelPreferences travelPreferences { get; set; }
        public DateTime dateModified { get; set; }
        public string profileType { get; set; }
        public string preferredLanguage { get; set; }
        public bool profileStatus { get; set; }
        public List<UserCreditCard> userCreditCards { get; set; }
    }
}
