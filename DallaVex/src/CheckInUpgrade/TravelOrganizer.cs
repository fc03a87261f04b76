/*
 * Describes the person organizing a trip, holding a profile identifier, name, passenger reference,
 * contact details and loyalty accounts.
 */
using System.Collections.Generic;

namespace DallaVex.CheckInUpgrade
{
    public class TravelOrganizer
    {
        /// <summary>
        /// Creates the name, contact and loyalty objects so they are not null on a new instance;
        /// ProfileIdentifier and PassengerRef stay null.
        /// </summary>
        public TravelOrganizer()
        {
            PersonName = new PersonName();
            ContactDetails = new ContactDetails();
            LoyaltyAccount = new List<LoyaltyAccount>();
        }

        public string ProfileIdentifier { get; set; }
        public PersonName PersonName { get; set; }
        public string PassengerRef { get; set; }
        public ContactDetails ContactDetails { get; set; }
        public List<LoyaltyAccount> LoyaltyAccount { get; set; }
    }
}
