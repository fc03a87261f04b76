/*
 * Defines the personal, travel-document and frequent-flyer data that Profile nests. Every date
 * here is stored as a string, so format is whatever the source provides and no parsing or range
 * check happens on assignment. Contact data is held as lists, allowing several emails, phones and
 * addresses per user.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class UserInfo
    {
        public string gender { get; set; }
        public string dateOfBirth { get; set; }
        public string redressNumber { get; set; }
        public string knownTravelerNumber { get; set; }
        /// <summary>
        /// Emails are bare strings, while phones and addresses use their own types for structured
        /// entries.
        /// </summary>
        public List<string> emails { get; set; }
        public List<Phones> phones { get; set; }
        public List<Addresses> addresses { get; set; }
    }

    public class TravelDocument
    {
        public string issuingCountry { get; set; }
        public string countryOfBirth { get; set; }
        public string issueDate { get; set; }
        public string documentNumber { get; set; }
        public string documentType { get; set; }
        public string nationality { get; set; }
        public string expirationDate { get; set; }
        public string dateOfBirth { get; set; }
    }

    public class FrequentFlyers
    {
        public string airline { get; set; }
        public string membershipID { get; set; }
        public string membershipLevelTypeCode { get; set; }
        public string membershipLevelValue { get; set; }
        /// <summary>
        /// The balance is an int, matching LoyaltyDetails.balance, so fractional point values
        /// cannot be held.
        /// </summary>
        public int accountBalance { get; set; }
        public string membershipStartDate { get; set; }
    }
}
