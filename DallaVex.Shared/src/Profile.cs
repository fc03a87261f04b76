/*
 * Aggregates a user's account record: nested user details and personal info, frequent flyer
 * memberships, credentials, profile settings, a travel document and home country and airport
 * codes. Dates such as dateModified are plain strings, so filling this object never parses or
 * validates a date, and nothing here checks that the nested objects or the list are present.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class Profile
    {
        public UserDetails userDetails { get; set; }
        public UserInfo userInfo { get; set; }
        public List<FrequentFlyers> frequentFlyers { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string oldPassword { get; set; }
        public string userID { get; set; }
        public string maritalStatus { get; set; }
        public bool hasChildren { get; set; }
        public bool corporateUser { get; set; }
        public string dateModified { get; set; }
        public string profileType { get; set; }
        public string preferredLanguage { get; set; }
        public bool profileStatus { get; set; }
        public TravelDocument travelDocument { get; set; }
        public string homeCountryCode { get; set; }
        public string homeAirportCode { get; set; }
    }
}
