/*
 * Per-passenger payload for a document update: a passenger Id with lists of documents, addresses,
 * emergency contacts and loyalty accounts, plus a weight category and transportation security
 * data. The constructors create every list and the security object, so a new PassengerDetail comes
 * with empty collections and a pre-screening object instead of nulls. Only weightCategory and
 * passengerId start as null.
 */
using System.Collections.Generic;
namespace DallaVex.CheckInUpgrade
{
    public class PassengerDetail
    {
        public PassengerDetail()
        {
            documents = new List<DocumentSabre>();
            addresses = new List<AddressSabre>();
            emergencyContacts = new List<EmergencyContactSabre>();
            loyaltyAccounts = new List<LoyaltyAccountSabre>();
            // Creating this object eagerly also creates its PreScreeningData, through the
            // TransportationSecuritySabre constructor.
            transportationSecurity = new TransportationSecuritySabre();
        }

        public string passengerId { get; set; }
        public List<DocumentSabre> documents { get; set; }
        public List<AddressSabre> addresses { get; set; }
        public List<EmergencyContactSabre> emergencyContacts { get; set; }
        public List<LoyaltyAccountSabre> loyaltyAccounts { get; set; }
        public string weightCategory { get; set; }
        public TransportationSecuritySabre transportationSecurity { get; set; }
    }

    public class TransportationSecuritySabre
    {
        public TransportationSecuritySabre()
        {
            preScreeningData = new PreScreeningData();
        }

        /// <summary>
        /// Typed as PreScreeningData, not as the DocumentUpdatePreScreeningData declared below; the
        /// two are separate types.
        /// </summary>
        public PreScreeningData preScreeningData { get; set; }
        public string redressNumber { get; set; }
        public string knownTravelerNumber { get; set; }

    }

    public class DocumentUpdatePreScreeningData
    {
        public DocumentUpdatePreScreeningData()
        {
            // Creates the name object so first, last and middle can be set directly without a null
            // check.
            personName = new PersonName2();
        }

        public PersonName2 personName { get; set; }
        public string dateOfBirth { get; set; }
        public string gender { get; set; }
    }

    public class PersonName2
    {
        public string first { get; set; }
        public string last { get; set; }
        public string middle { get; set; }
    }

    public class LoyaltyAccountSabre
    {
        /// <summary>
        /// Both values are plain strings, one pair for each loyalty account in the passenger's
        /// list.
        /// </summary>
        public string memberAirline { get; set; }
        public string memberId { get; set; }
    }
}
